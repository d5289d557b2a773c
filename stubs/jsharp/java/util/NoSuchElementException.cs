// Stand-in for the J# runtime (vjslib): java.util.NoSuchElementException.
namespace java.util
{
	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() { }
	}
}
