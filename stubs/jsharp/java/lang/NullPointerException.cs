// Stand-in for the J# runtime (vjslib): java.lang.NullPointerException.
namespace java.lang
{
	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}
}
