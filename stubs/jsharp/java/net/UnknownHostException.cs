// Stand-in for the J# runtime (vjslib): java.net.UnknownHostException.
namespace java.net
{
	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException(string message) : base(message) { }
	}
}
