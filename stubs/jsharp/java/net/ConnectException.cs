// Stand-in for the J# runtime (vjslib): java.net.ConnectException.
namespace java.net
{
	public class ConnectException : SocketException
	{
		public ConnectException(string message) : base(message) { }
	}
}
