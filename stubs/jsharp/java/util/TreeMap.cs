// Stand-in for the J# runtime (vjslib): java.util.TreeMap, ordered by Comparable or a Comparator.
namespace java.util
{
	public class TreeMap : AbstractMap, SortedMap
	{
		private readonly Comparator cmp;

		public TreeMap() : this((Comparator)null) { }
		public TreeMap(Comparator c) : base(new global::System.Collections.Generic.SortedDictionary<object, object>(new KeyComparer(c))) { cmp = c; }
		public TreeMap(Map m) : this((Comparator)null) { putAll(m); }

		public virtual Comparator comparator() { return cmp; }

		public virtual object firstKey()
		{
			foreach (object k in dict.Keys)
				return Unwrap(k);
			throw new NoSuchElementException();
		}

		public virtual object lastKey()
		{
			object last = null;
			bool any = false;
			foreach (object k in dict.Keys)
			{
				last = k;
				any = true;
			}
			if (!any)
				throw new NoSuchElementException();
			return Unwrap(last);
		}

		internal sealed class KeyComparer : global::System.Collections.Generic.IComparer<object>
		{
			private readonly Comparator c;

			internal KeyComparer(Comparator c) { this.c = c; }

			public int Compare(object a, object b)
			{
				return Collections.Compare(c, Unwrap(a), Unwrap(b));
			}
		}
	}
}
