// Stand-in for the J# runtime (vjslib): java.lang.NegativeArraySizeException.
namespace java.lang
{
	public class NegativeArraySizeException : RuntimeException
	{
		public NegativeArraySizeException() { }
	}
}
