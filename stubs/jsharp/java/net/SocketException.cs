// Stand-in for the J# runtime (vjslib): java.net.SocketException.
namespace java.net
{
	public class SocketException : java.io.IOException
	{
		public SocketException(string message) : base(message) { }
	}
}
