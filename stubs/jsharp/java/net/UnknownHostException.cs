// Stand-in for the J# runtime (vjslib): java.net.UnknownHostException.
namespace java.net
{
	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException() { }
		public UnknownHostException(string message) : base(message) { }
		public UnknownHostException(string message, global::System.Exception cause) : base(message, cause) { }
		public UnknownHostException(global::System.Exception cause) : base(cause) { }
	}
}
