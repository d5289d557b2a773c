namespace com.obrotro.wing.util
{
	/// <summary>
	/// Collection helpers.
	/// </summary>
	public sealed class Collections
	{
		private Collections()
		{
		}

		/// <summary>
		/// The elements of c that are instances of the class, in order, as an ArrayList; null for null.
		/// </summary>
		public static java.util.List filter(java.util.Collection c, java.lang.Class clazz)
		{
			if (c == null)
			{
				return null;
			}
			java.util.ArrayList result = new java.util.ArrayList();
			for (java.util.Iterator i = c.iterator(); i.hasNext(); )
			{
				object o = i.next();
				if (clazz.isInstance(o))
				{
					result.add(o);
				}
			}
			return result;
		}
	}
}
