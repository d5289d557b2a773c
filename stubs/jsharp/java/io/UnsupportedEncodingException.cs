// Stand-in for the J# runtime (vjslib): java.io.UnsupportedEncodingException.
namespace java.io
{
	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message) { }
	}
}
