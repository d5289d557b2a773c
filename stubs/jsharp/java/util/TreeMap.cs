// Stand-in for the J# runtime (vjslib): java.util.TreeMap, ordered by Comparable or a Comparator.
namespace java.util
{
	public class TreeMap : AbstractMap, SortedMap
	{
		public TreeMap() : this((Comparator)null) { }
		public TreeMap(Comparator c) : base(new global::System.Collections.Generic.SortedDictionary<object, object>(new KeyComparer(c))) { }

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
