// Stand-in for the J# runtime (vjslib): the shared behaviour of its collections.
namespace java.util
{
	public abstract class AbstractCollection : Collection
	{
		public abstract int size();
		public abstract Iterator iterator();

		public virtual bool isEmpty() { return size() == 0; }

		public virtual bool add(object o) { throw new java.lang.UnsupportedOperationException(); }

		public virtual bool contains(object o)
		{
			for (Iterator i = iterator(); i.hasNext(); )
				if (Eq(o, i.next()))
					return true;
			return false;
		}

		public virtual bool containsAll(Collection c)
		{
			for (Iterator i = c.iterator(); i.hasNext(); )
				if (!contains(i.next()))
					return false;
			return true;
		}

		public virtual bool remove(object o)
		{
			for (Iterator i = iterator(); i.hasNext(); )
			{
				if (Eq(o, i.next()))
				{
					i.remove();
					return true;
				}
			}
			return false;
		}

		public virtual bool addAll(Collection c)
		{
			bool changed = false;
			foreach (object o in c.toArray())
				changed |= add(o);
			return changed;
		}

		public virtual bool removeAll(Collection c)
		{
			bool changed = false;
			for (Iterator i = iterator(); i.hasNext(); )
			{
				if (c.contains(i.next()))
				{
					i.remove();
					changed = true;
				}
			}
			return changed;
		}

		public virtual void clear()
		{
			for (Iterator i = iterator(); i.hasNext(); )
			{
				i.next();
				i.remove();
			}
		}

		public virtual object[] toArray()
		{
			object[] a = new object[size()];
			int n = 0;
			for (Iterator i = iterator(); i.hasNext(); )
				a[n++] = i.next();
			return a;
		}

		/// <summary>Fills the given array when it is large enough, else a new one of its element type.</summary>
		public virtual object[] toArray(object[] a)
		{
			int n = size();
			if (a.Length < n)
				a = (object[])global::System.Array.CreateInstance(a.GetType().GetElementType(), n);
			// Elements that don't fit the array's element type throw .NET's InvalidCastException
			// here rather than Java's ArrayStoreException.
			global::System.Array.Copy(toArray(), a, n);
			if (a.Length > n)
				a[n] = null;
			return a;
		}

		public global::System.Collections.IEnumerator GetEnumerator()
		{
			for (Iterator i = iterator(); i.hasNext(); )
				yield return i.next();
		}

		public override string ToString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer("[");
			for (Iterator i = iterator(); i.hasNext(); )
			{
				object o = i.next();
				sb.append(o == this ? "(this Collection)" : o);
				if (i.hasNext())
					sb.append(", ");
			}
			return sb.append("]").ToString();
		}

		internal static bool Eq(object a, object b)
		{
			return a == null ? b == null : a.Equals(b);
		}
	}
}
