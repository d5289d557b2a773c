// Stand-in for the J# runtime (vjslib): java.lang.InterruptedException.
namespace java.lang
{
	public class InterruptedException : Exception
	{
	}
}
