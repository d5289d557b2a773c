// Stand-in for the J# runtime (vjslib): java.io.EOFException.
namespace java.io
{
	public class EOFException : IOException
	{
		public EOFException() { }
		public EOFException(string message) : base(message) { }
		public EOFException(string message, global::System.Exception cause) : base(message, cause) { }
		public EOFException(global::System.Exception cause) : base(cause) { }
	}
}
