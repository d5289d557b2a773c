// Stand-in for the J# runtime (vjslib): java.lang.ArithmeticException.
namespace java.lang
{
	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException() { }
		public ArithmeticException(string message) : base(message) { }
		public ArithmeticException(string message, global::System.Exception cause) : base(message, cause) { }
		public ArithmeticException(global::System.Exception cause) : base(cause) { }
	}
}
