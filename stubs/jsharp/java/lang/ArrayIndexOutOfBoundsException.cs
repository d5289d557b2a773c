// Stand-in for the J# runtime (vjslib): java.lang.ArrayIndexOutOfBoundsException.
namespace java.lang
{
	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException() { }
		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
		public ArrayIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
		public ArrayIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
	}
}
