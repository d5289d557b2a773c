// Stand-in for the J# runtime (vjslib): java.util.MissingResourceException.
namespace java.util
{
	public class MissingResourceException : java.lang.RuntimeException
	{
		private readonly string key;

		public MissingResourceException(string message, string className, string key) : base(message)
		{
			this.key = key;
		}

		public virtual string getKey() { return key; }
	}
}
