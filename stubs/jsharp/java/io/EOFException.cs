// Stand-in for the J# runtime (vjslib): java.io.EOFException.
namespace java.io
{
	public class EOFException : IOException
	{
		public EOFException() { }
	}
}
