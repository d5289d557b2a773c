// Stand-in for the J# runtime (vjslib): java.lang.SecurityException.
namespace java.lang
{
	public class SecurityException : RuntimeException
	{
		public SecurityException() { }
		public SecurityException(string message) : base(message) { }
		public SecurityException(string message, global::System.Exception cause) : base(message, cause) { }
		public SecurityException(global::System.Exception cause) : base(cause) { }
	}
}
