namespace com.obrotro.wing.util
{
	/// <summary>
	/// A cache kept in a map (a WeakHashMap drops the entries of keys no longer used).
	/// </summary>
	public class MapCache : Cache
	{
		private java.util.Map map;

		public MapCache(java.util.Map map)
		{
			this.map = map;
		}

		public virtual object get(object key, object tag)
		{
			object[] entry = (object[]) map.get(key);
			return entry != null && System.Object.Equals(entry[0], tag) ? entry[1] : null;
		}

		public virtual void put(object key, object tag, object value)
		{
			map.put(key, new object[] { tag, value });
		}
	}
}
