// Stand-in for the J# runtime (vjslib): java.lang.NumberFormatException.
namespace java.lang
{
	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message) { }
	}
}
