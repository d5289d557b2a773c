// Stand-in for the J# runtime (vjslib): java.lang.InstantiationException.
namespace java.lang
{
	public class InstantiationException : Exception
	{
		public InstantiationException() { }
		public InstantiationException(string message) : base(message) { }
		public InstantiationException(string message, global::System.Exception cause) : base(message, cause) { }
		public InstantiationException(global::System.Exception cause) : base(cause) { }
	}
}
