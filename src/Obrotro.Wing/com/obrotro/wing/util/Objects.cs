namespace com.obrotro.wing.util
{
	/// <summary>
	/// Object helpers that accept null.
	/// </summary>
	public sealed class Objects
	{
		private Objects()
		{
		}

		/// <summary>
		/// Equal objects, or both null.
		/// </summary>
		public static bool equals(object a, object b)
		{
			return a == null ? b == null : a.Equals(b);
		}
	}
}
