// Stand-in for the J# runtime (vjslib): java.util.LinkedList.
namespace java.util
{
	public class LinkedList : ArrayList
	{
		public LinkedList() { }
		public LinkedList(Collection c) : base(c) { }

		public virtual void addFirst(object o) { add(0, o); }
		public virtual void addLast(object o) { add(o); }
		public virtual object getFirst() { if (size() == 0) throw new NoSuchElementException(); return get(0); }
		public virtual object getLast() { if (size() == 0) throw new NoSuchElementException(); return get(size() - 1); }
		public virtual object removeFirst() { if (size() == 0) throw new NoSuchElementException(); return remove(0); }
		public virtual object removeLast() { if (size() == 0) throw new NoSuchElementException(); return remove(size() - 1); }
	}
}
