// Stand-in for the J# runtime (vjslib): java.io.UnsupportedEncodingException.
namespace java.io
{
	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException() { }
		public UnsupportedEncodingException(string message) : base(message) { }
		public UnsupportedEncodingException(string message, global::System.Exception cause) : base(message, cause) { }
		public UnsupportedEncodingException(global::System.Exception cause) : base(cause) { }
	}
}
