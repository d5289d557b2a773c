// Stand-in for the J# runtime (vjslib): java.lang.ClassNotFoundException.
namespace java.lang
{
	public class ClassNotFoundException : Exception
	{
		public ClassNotFoundException() { }
		public ClassNotFoundException(string message) : base(message) { }
		public ClassNotFoundException(string message, global::System.Exception cause) : base(message, cause) { }
		public ClassNotFoundException(global::System.Exception cause) : base(cause) { }
	}
}
