// Stand-in for the J# runtime (vjslib): java.util.Arrays.
namespace java.util
{
	public sealed class Arrays
	{
		/// <summary>A list over a copy of the array's elements.</summary>
		public static List asList(object[] a)
		{
			ArrayList l = new ArrayList(a.Length);
			foreach (object o in a)
				l.add(o);
			return l;
		}

		public static void sort(object[] a, Comparator c)
		{
			// A stable merge: Java's object sort keeps equal elements in order, Array.Sort doesn't.
			object[] sorted = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.OrderBy(a, x => x, new Cmp(c)));
			global::System.Array.Copy(sorted, a, a.Length);
		}

		private sealed class Cmp : global::System.Collections.Generic.IComparer<object>
		{
			private readonly Comparator c;
			internal Cmp(Comparator c) { this.c = c; }
			public int Compare(object x, object y) { return Collections.Compare(c, x, y); }
		}
	}
}
