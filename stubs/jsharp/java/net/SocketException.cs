// Stand-in for the J# runtime (vjslib): java.net.SocketException.
namespace java.net
{
	public class SocketException : java.io.IOException
	{
		public SocketException() { }
		public SocketException(string message) : base(message) { }
		public SocketException(string message, global::System.Exception cause) : base(message, cause) { }
		public SocketException(global::System.Exception cause) : base(cause) { }
	}
}
