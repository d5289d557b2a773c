// Stand-in for the J# runtime (vjslib): java.util.ArrayList, the list that Vector and LinkedList build on.
namespace java.util
{
	public class ArrayList : AbstractCollection, List, java.lang.Cloneable
	{
		internal global::System.Collections.Generic.List<object> items;

		public ArrayList() { items = new global::System.Collections.Generic.List<object>(); }
		public ArrayList(int capacity)
		{
			if (capacity < 0)
				throw new java.lang.IllegalArgumentException("Illegal Capacity: " + capacity);
			items = new global::System.Collections.Generic.List<object>(capacity);
		}
		public ArrayList(Collection c) { items = new global::System.Collections.Generic.List<object>(c.toArray()); }

		public override int size() { return items.Count; }
		public override bool add(object o) { items.Add(o); return true; }
		public virtual void add(int index, object o) { Check(index, items.Count); items.Insert(index, o); }
		public virtual object get(int index) { Check(index, items.Count - 1); return items[index]; }
		public virtual object set(int index, object o) { Check(index, items.Count - 1); object old = items[index]; items[index] = o; return old; }
		public virtual object remove(int index) { Check(index, items.Count - 1); object old = items[index]; items.RemoveAt(index); return old; }
		public override void clear() { items.Clear(); }
		public override bool contains(object o) { return indexOf(o) >= 0; }
		public override object[] toArray() { return items.ToArray(); }

		public override bool remove(object o)
		{
			int i = indexOf(o);
			if (i < 0)
				return false;
			items.RemoveAt(i);
			return true;
		}

		public override bool addAll(Collection c)
		{
			object[] a = c.toArray();
			items.AddRange(a);
			return a.Length > 0;
		}

		public virtual int indexOf(object o)
		{
			for (int i = 0; i < items.Count; i++)
				if (Eq(o, items[i]))
					return i;
			return -1;
		}

		/// <summary>A copy of the range: changes to it don't reach this list.</summary>
		public virtual List subList(int from, int to)
		{
			if (from < 0 || to > items.Count || from > to)
				throw new java.lang.IndexOutOfBoundsException();
			ArrayList l = new ArrayList();
			l.items.AddRange(items.GetRange(from, to - from));
			return l;
		}

		public override Iterator iterator() { return new ListItr(this, 0); }
		public virtual ListIterator listIterator() { return new ListItr(this, 0); }

		public override bool Equals(object o)
		{
			if (o == this)
				return true;
			List other = o as List;
			if (other == null || other.size() != items.Count)
				return false;
			for (int i = 0; i < items.Count; i++)
				if (!Eq(items[i], other.get(i)))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			int h = 1;
			foreach (object o in items)
				h = 31 * h + (o == null ? 0 : o.GetHashCode());
			return h;
		}

		private static void Check(int index, int max)
		{
			if (index < 0 || index > max)
				throw new java.lang.IndexOutOfBoundsException("Index: " + index);
		}

		private sealed class ListItr : ListIterator
		{
			private readonly ArrayList list;
			/// <summary>
			/// Changes made to the list outside this iterator throw no
			/// ConcurrentModificationException here, unlike Java's ArrayList iterators; indexes
			/// simply shift under the cursor.
			/// </summary>
			private int cursor;
			private int last = -1;

			internal ListItr(ArrayList list, int index) { this.list = list; cursor = index; }

			public bool hasNext() { return cursor < list.items.Count; }

			public object next()
			{
				if (cursor >= list.items.Count)
					throw new NoSuchElementException();
				last = cursor;
				return list.items[cursor++];
			}

			public void remove()
			{
				if (last < 0)
					throw new java.lang.IllegalStateException();
				list.items.RemoveAt(last);
				if (last < cursor)
					cursor--;
				last = -1;
			}
		}
	}
}
