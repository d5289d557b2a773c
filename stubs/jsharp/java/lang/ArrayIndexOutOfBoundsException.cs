// Stand-in for the J# runtime (vjslib): java.lang.ArrayIndexOutOfBoundsException.
namespace java.lang
{
	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException() { }
	}
}
