// Stand-in for the J# runtime (vjslib): java.util.LinkedList.
namespace java.util
{
	public class LinkedList : ArrayList
	{
		public LinkedList() { }

		public virtual void addFirst(object o) { add(0, o); }
	}
}
