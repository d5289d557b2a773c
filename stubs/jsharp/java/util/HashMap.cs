// Stand-in for the J# runtime (vjslib): java.util.HashMap and WeakHashMap.
namespace java.util
{
	public class HashMap : AbstractMap
	{
		public HashMap() : base(new global::System.Collections.Generic.Dictionary<object, object>()) { }
		public HashMap(int capacity) : base(new global::System.Collections.Generic.Dictionary<object, object>(capacity)) { }
		public HashMap(int capacity, float loadFactor) : this(capacity) { }
		public HashMap(Map m) : this() { putAll(m); }
	}

	/// <summary>Keeps its keys strongly: entries go only when removed.</summary>
	public class WeakHashMap : HashMap
	{
	}
}
