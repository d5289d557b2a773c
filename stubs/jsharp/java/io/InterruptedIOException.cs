// Stand-in for the J# runtime (vjslib): java.io.InterruptedIOException.
namespace java.io
{
	public class InterruptedIOException : IOException
	{
		public InterruptedIOException(string message) : base(message) { }
	}
}
