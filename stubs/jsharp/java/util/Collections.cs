// Stand-in for the J# runtime (vjslib): java.util.Collections.
namespace java.util
{
	public sealed class Collections
	{
		/// <summary>Stable sort, by the elements' natural order (Comparable, or ordinal for strings).</summary>
		public static void sort(List list) { sort(list, null); }

		public static void sort(List list, Comparator c)
		{
			object[] a = list.toArray();
			Arrays.sort(a, c);
			for (int i = 0; i < a.Length; i++)
				list.set(i, a[i]);
		}

		public static void reverse(List list)
		{
			object[] a = list.toArray();
			global::System.Array.Reverse(a);
			for (int i = 0; i < a.Length; i++)
				list.set(i, a[i]);
		}

		public static Map synchronizedMap(Map map) { return new SyncMap(map); }

		public static Enumeration enumeration(Collection c) { return new IteratorEnumeration(c.iterator()); }

		internal static int Compare(Comparator c, object a, object b)
		{
			if (c != null)
				return c.compare(a, b);
			if (a is string && b is string)
				return string.CompareOrdinal((string)a, (string)b);
			java.lang.Comparable ca = a as java.lang.Comparable;
			if (ca != null)
				return ca.compareTo(b);
			global::System.IComparable ia = a as global::System.IComparable;
			if (ia != null)
				return ia.CompareTo(b);
			// A null element ends here in ClassCastException, where Java's natural ordering throws
			// NullPointerException.
			throw new java.lang.ClassCastException(a == null ? "null" : a.GetType().FullName);
		}

		private sealed class IteratorEnumeration : Enumeration
		{
			private readonly Iterator i;
			internal IteratorEnumeration(Iterator i) { this.i = i; }
			public bool hasMoreElements() { return i.hasNext(); }
			public object nextElement() { return i.next(); }
		}

		private class WrappedMap : Map
		{
			protected readonly Map map;
			internal WrappedMap(Map map) { this.map = map; }
			public virtual int size() { return map.size(); }
			public virtual bool isEmpty() { return map.isEmpty(); }
			public virtual bool containsKey(object key) { return map.containsKey(key); }
			public virtual object get(object key) { return map.get(key); }
			public virtual object put(object key, object value) { return map.put(key, value); }
			public virtual object remove(object key) { return map.remove(key); }
			public virtual void putAll(Map m) { map.putAll(m); }
			public virtual void clear() { map.clear(); }
			public virtual Set keySet() { return map.keySet(); }
			public virtual Collection values() { return map.values(); }
			public override bool Equals(object o) { return map.Equals(o); }
			public override int GetHashCode() { return map.GetHashCode(); }
			public override string ToString() { return map.ToString(); }
		}

		/// <summary>Each call holds the map's lock.</summary>
		private sealed class SyncMap : WrappedMap
		{
			/// <summary>
			/// isEmpty, keySet, values, equals, hashCode and toString pass through without the
			/// lock; Java's synchronizedMap holds its mutex for these too and wraps the views it
			/// returns.
			/// </summary>
			internal SyncMap(Map map) : base(map) { }
			public override int size() { lock (this) return map.size(); }
			public override bool containsKey(object key) { lock (this) return map.containsKey(key); }
			public override object get(object key) { lock (this) return map.get(key); }
			public override object put(object key, object value) { lock (this) return map.put(key, value); }
			public override object remove(object key) { lock (this) return map.remove(key); }
			public override void putAll(Map m) { lock (this) map.putAll(m); }
			public override void clear() { lock (this) map.clear(); }
		}
	}
}
