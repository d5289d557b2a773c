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

		public static void sort(object[] a) { sort(a, null); }

		public static void sort(object[] a, Comparator c)
		{
			// A stable merge: Java's object sort keeps equal elements in order, Array.Sort doesn't.
			object[] sorted = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.OrderBy(a, x => x, new Cmp(c)));
			global::System.Array.Copy(sorted, a, a.Length);
		}

		public static void sort(int[] a) { global::System.Array.Sort(a); }

		public static bool equals(object[] a, object[] b)
		{
			if (a == b)
				return true;
			if (a == null || b == null || a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (!AbstractCollection.Eq(a[i], b[i]))
					return false;
			return true;
		}

		public static bool equals(sbyte[] a, sbyte[] b)
		{
			if (a == b)
				return true;
			return a != null && b != null && global::System.Linq.Enumerable.SequenceEqual(a, b);
		}

		private sealed class Cmp : global::System.Collections.Generic.IComparer<object>
		{
			private readonly Comparator c;
			internal Cmp(Comparator c) { this.c = c; }
			public int Compare(object x, object y) { return Collections.Compare(c, x, y); }
		}
	}
}
