// Stand-in for the J# runtime (vjslib): java.lang.IllegalAccessException.
namespace java.lang
{
	public class IllegalAccessException : Exception
	{
		public IllegalAccessException(string message) : base(message) { }
	}
}
