// Stand-in for the J# runtime (vjslib): java.lang.ClassNotFoundException.
namespace java.lang
{
	public class ClassNotFoundException : Exception
	{
		public ClassNotFoundException(string message) : base(message) { }
	}
}
