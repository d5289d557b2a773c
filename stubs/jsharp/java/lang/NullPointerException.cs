// Stand-in for the J# runtime (vjslib): java.lang.NullPointerException.
namespace java.lang
{
	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
		public NullPointerException(string message, global::System.Exception cause) : base(message, cause) { }
		public NullPointerException(global::System.Exception cause) : base(cause) { }
	}
}
