// Stand-in for the J# runtime (vjslib): java.lang.InstantiationException.
namespace java.lang
{
	public class InstantiationException : Exception
	{
		public InstantiationException(string message) : base(message) { }
	}
}
