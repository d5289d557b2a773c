// Stand-in for the J# runtime (vjslib): java.lang.CloneNotSupportedException.
namespace java.lang
{
	public class CloneNotSupportedException : Exception
	{
	}
}
