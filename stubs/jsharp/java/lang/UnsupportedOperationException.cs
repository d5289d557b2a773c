// Stand-in for the J# runtime (vjslib): java.lang.UnsupportedOperationException.
namespace java.lang
{
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
	}
}
