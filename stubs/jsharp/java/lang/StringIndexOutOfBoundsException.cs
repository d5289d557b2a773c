// Stand-in for the J# runtime (vjslib): java.lang.StringIndexOutOfBoundsException.
namespace java.lang
{
	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException(string message) : base(message) { }
	}
}
