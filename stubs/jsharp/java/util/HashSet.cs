// Stand-in for the J# runtime (vjslib): java.util.HashSet, over a HashMap.
namespace java.util
{
	public class HashSet : AbstractCollection, Set, java.lang.Cloneable
	{
		private AbstractMap map;

		public HashSet() { map = new HashMap(); }
		/// <summary>
		/// A negative capacity raises .NET's ArgumentOutOfRangeException from the Dictionary under
		/// HashMap, not Java's IllegalArgumentException.
		/// </summary>
		public HashSet(int capacity) { map = new HashMap(capacity); }
		public HashSet(Collection c) : this() { addAll(c); }

		public override int size() { return map.size(); }
		public override bool contains(object o) { return map.containsKey(o); }
		public override Iterator iterator() { return map.keySet().iterator(); }
		public override void clear() { map.clear(); }

		public override bool add(object o)
		{
			if (map.containsKey(o))
				return false;
			map.put(o, java.lang.Boolean.TRUE);
			return true;
		}

		public override bool remove(object o)
		{
			if (!map.containsKey(o))
				return false;
			map.remove(o);
			return true;
		}

		public override bool Equals(object o)
		{
			Set other = o as Set;
			return other != null && other.size() == size() && containsAll(other);
		}

		public override int GetHashCode()
		{
			int h = 0;
			for (Iterator i = iterator(); i.hasNext(); )
			{
				object o = i.next();
				h += o == null ? 0 : o.GetHashCode();
			}
			return h;
		}
	}
}
