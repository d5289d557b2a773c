// Stand-in for the J# runtime (vjslib): java.lang.StringIndexOutOfBoundsException.
namespace java.lang
{
	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException() { }
		public StringIndexOutOfBoundsException(string message) : base(message) { }
		public StringIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
		public StringIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
	}
}
