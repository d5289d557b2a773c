// Stand-in for the J# runtime (vjslib): java.util.ConcurrentModificationException.
namespace java.util
{
	public class ConcurrentModificationException : java.lang.RuntimeException
	{
		public ConcurrentModificationException() { }
		public ConcurrentModificationException(string message) : base(message) { }
		public ConcurrentModificationException(string message, global::System.Exception cause) : base(message, cause) { }
		public ConcurrentModificationException(global::System.Exception cause) : base(cause) { }
	}
}
