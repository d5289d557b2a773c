// Stand-in for the J# runtime (vjslib): java.util.Vector.
namespace java.util
{
	public class Vector : ArrayList
	{
		public Vector() { }
		public Vector(int capacity) : base(capacity) { }
		public Vector(int capacity, int increment) : base(capacity) { }
		public Vector(Collection c) : base(c) { }

		public virtual void addElement(object o) { add(o); }
		public virtual object elementAt(int index) { return get(index); }
		public virtual void setElementAt(object o, int index) { set(index, o); }
		public virtual void insertElementAt(object o, int index) { add(index, o); }
		public virtual void removeElementAt(int index) { remove(index); }
		public virtual bool removeElement(object o) { return remove(o); }
		public virtual void removeAllElements() { clear(); }
		public virtual object firstElement() { if (size() == 0) throw new NoSuchElementException(); return get(0); }
		public virtual object lastElement() { if (size() == 0) throw new NoSuchElementException(); return get(size() - 1); }
		public virtual void copyInto(object[] a) { global::System.Array.Copy(toArray(), a, size()); }
		public virtual Enumeration elements() { return Collections.enumeration(this); }

		public virtual void setSize(int newSize)
		{
			while (size() > newSize)
				remove(size() - 1);
			while (size() < newSize)
				add(null);
		}
	}
}
