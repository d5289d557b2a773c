// Stand-in for the J# runtime (vjslib): java.lang.IllegalAccessException.
namespace java.lang
{
	public class IllegalAccessException : Exception
	{
		public IllegalAccessException() { }
		public IllegalAccessException(string message) : base(message) { }
		public IllegalAccessException(string message, global::System.Exception cause) : base(message, cause) { }
		public IllegalAccessException(global::System.Exception cause) : base(cause) { }
	}
}
