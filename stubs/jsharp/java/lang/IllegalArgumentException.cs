// Stand-in for the J# runtime (vjslib): java.lang.IllegalArgumentException.
namespace java.lang
{
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
	}
}
