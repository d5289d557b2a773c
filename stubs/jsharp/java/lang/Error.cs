// Stand-in for the J# runtime (vjslib): java.lang.Error.
namespace java.lang
{
	public class Error : Throwable
	{
	}
}
