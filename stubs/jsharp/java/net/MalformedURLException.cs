// Stand-in for the J# runtime (vjslib): java.net.MalformedURLException.
namespace java.net
{
	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException() { }
		public MalformedURLException(string message) : base(message) { }
		public MalformedURLException(string message, global::System.Exception cause) : base(message, cause) { }
		public MalformedURLException(global::System.Exception cause) : base(cause) { }
	}
}
