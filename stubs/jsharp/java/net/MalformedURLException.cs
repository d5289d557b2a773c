// Stand-in for the J# runtime (vjslib): java.net.MalformedURLException.
namespace java.net
{
	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException(string message) : base(message) { }
	}
}
