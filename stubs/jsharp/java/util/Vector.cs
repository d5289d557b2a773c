// Stand-in for the J# runtime (vjslib): java.util.Vector.
namespace java.util
{
	public class Vector : ArrayList
	{
		public Vector() { }
		public Vector(Collection c) : base(c) { }

		public virtual void addElement(object o) { add(o); }
		public virtual object elementAt(int index) { return get(index); }
		public virtual void setElementAt(object o, int index) { set(index, o); }
		public virtual void removeElementAt(int index) { remove(index); }
		public virtual object firstElement() { if (size() == 0) throw new NoSuchElementException(); return get(0); }
		/// <summary>
		/// An array that is too short raises .NET's ArgumentException here, not Java's
		/// IndexOutOfBoundsException.
		/// </summary>
		public virtual void copyInto(object[] a) { global::System.Array.Copy(toArray(), a, size()); }
		public virtual Enumeration elements() { return Collections.enumeration(this); }
	}
}
