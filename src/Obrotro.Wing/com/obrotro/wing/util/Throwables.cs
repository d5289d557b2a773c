namespace com.obrotro.wing.util
{
	/// <summary>
	/// Exception helpers.
	/// </summary>
	public sealed class Throwables
	{
		private Throwables()
		{
		}

		/// <summary>
		/// The exception's type, message and stack trace, with those of its causes.
		/// </summary>
		public static string getStackTrace(System.Exception t)
		{
			return t == null ? "" : t.ToString();
		}
	}
}
