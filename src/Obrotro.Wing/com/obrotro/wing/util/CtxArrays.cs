namespace com.obrotro.wing.util
{
	/// <summary>
	/// Array helpers that accept null.
	/// </summary>
	public sealed class CtxArrays
	{
		private CtxArrays()
		{
		}

		/// <summary>
		/// Whether array holds an element equal to o (or null when o is null); false for a null
		/// array.
		/// </summary>
		public static bool contains(object[] array, object o)
		{
			if (array != null)
			{
				foreach (object e in array)
				{
					if (e == null ? o == null : e.Equals(o))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The same characters, or both null.
		/// </summary>
		public static bool equals(char[] a, char[] b)
		{
			if (a == null || b == null)
			{
				return a == b;
			}
			if (a.Length != b.Length)
			{
				return false;
			}
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Equal elements in the same order, or both null.
		/// </summary>
		public static bool equals(object[] a, object[] b)
		{
			if (a == null || b == null)
			{
				return a == b;
			}
			if (a.Length != b.Length)
			{
				return false;
			}
			for (int i = 0; i < a.Length; i++)
			{
				if (!Objects.equals(a[i], b[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The array cut into pieces of size elements, the last one shorter when needed.
		/// </summary>
		public static string[][] chunk(string[] array, int size)
		{
			if (size <= 0)
			{
				throw new java.lang.IllegalArgumentException("chunk size must be positive");
			}
			string[][] chunks = new string[(array.Length + size - 1) / size][];
			for (int i = 0; i < chunks.Length; i++)
			{
				int n = System.Math.Min(size, array.Length - i * size);
				chunks[i] = new string[n];
				System.Array.Copy(array, i * size, chunks[i], 0, n);
			}
			return chunks;
		}
	}
}
