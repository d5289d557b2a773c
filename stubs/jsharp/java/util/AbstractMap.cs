// Stand-in for the J# runtime (vjslib): the shared behaviour of its maps, over a .NET dictionary.
namespace java.util
{
	public abstract class AbstractMap : Map, java.lang.Cloneable
	{
		/// <summary>Stands for the null key, which .NET dictionaries refuse.</summary>
		private static readonly object NullKey = new object();

		internal global::System.Collections.Generic.IDictionary<object, object> dict;

		protected AbstractMap(global::System.Collections.Generic.IDictionary<object, object> dict) { this.dict = dict; }

		internal static object Wrap(object key) { return key ?? NullKey; }
		internal static object Unwrap(object key) { return key == NullKey ? null : key; }

		public virtual int size() { return dict.Count; }
		public virtual bool isEmpty() { return dict.Count == 0; }
		public virtual bool containsKey(object key) { return dict.ContainsKey(Wrap(key)); }

		public virtual bool containsValue(object value)
		{
			foreach (object v in dict.Values)
				if (AbstractCollection.Eq(value, v))
					return true;
			return false;
		}

		public virtual object get(object key)
		{
			object v;
			return dict.TryGetValue(Wrap(key), out v) ? v : null;
		}

		public virtual object put(object key, object value)
		{
			object k = Wrap(key), old;
			dict.TryGetValue(k, out old);
			dict[k] = value;
			return old;
		}

		public virtual object remove(object key)
		{
			object k = Wrap(key), old;
			if (!dict.TryGetValue(k, out old))
				return null;
			dict.Remove(k);
			return old;
		}

		public virtual void putAll(Map m)
		{
			for (Iterator i = m.keySet().iterator(); i.hasNext(); )
			{
				object k = i.next();
				put(k, m.get(k));
			}
		}

		public virtual void clear() { dict.Clear(); }

		public virtual Set keySet() { return new View(this, 0); }
		public virtual Collection values() { return new View(this, 1); }

		public override bool Equals(object o)
		{
			Map other = o as Map;
			if (other == null || other.size() != size())
				return false;
			foreach (global::System.Collections.Generic.KeyValuePair<object, object> e in dict)
			{
				object k = Unwrap(e.Key);
				if (!other.containsKey(k) || !AbstractCollection.Eq(e.Value, other.get(k)))
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int h = 0;
			foreach (global::System.Collections.Generic.KeyValuePair<object, object> e in dict)
				h += (Unwrap(e.Key) == null ? 0 : e.Key.GetHashCode()) ^ (e.Value == null ? 0 : e.Value.GetHashCode());
			return h;
		}

		public override string ToString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer("{");
			bool first = true;
			foreach (global::System.Collections.Generic.KeyValuePair<object, object> e in dict)
			{
				if (!first)
					sb.append(", ");
				first = false;
				sb.append(Unwrap(e.Key)).append("=").append(e.Value);
			}
			return sb.append("}").ToString();
		}

		/// <summary>The keys or values, seen live: removing through it removes from the map.</summary>
		private sealed class View : AbstractCollection, Set
		{
			private readonly AbstractMap map;
			private readonly int kind;

			internal View(AbstractMap map, int kind) { this.map = map; this.kind = kind; }

			public override int size() { return map.size(); }

			public override bool contains(object o)
			{
				if (kind == 0)
					return map.containsKey(o);
				return base.contains(o);
			}

			public override bool remove(object o)
			{
				if (kind == 0)
				{
					bool had = map.containsKey(o);
					map.remove(o);
					return had;
				}
				return base.remove(o);
			}

			public override Iterator iterator() { return new Itr(this); }

			private sealed class Itr : Iterator
			{
				private readonly View view;
				private readonly object[] keys;
				private int cursor;

				internal Itr(View view)
				{
					this.view = view;
					// The keys are copied up front, so changing the map during iteration throws no
					// ConcurrentModificationException, as Java's HashMap iterators do. A values
					// iterator that reaches a key removed in the meantime throws
					// KeyNotFoundException.
					keys = new object[view.map.dict.Count];
					view.map.dict.Keys.CopyTo(keys, 0);
				}

				public bool hasNext() { return cursor < keys.Length; }

				public object next()
				{
					if (cursor >= keys.Length)
						throw new NoSuchElementException();
					object k = keys[cursor++];
					switch (view.kind)
					{
						case 0: return Unwrap(k);
						default: return view.map.dict[k];
					}
				}

				public void remove()
				{
					if (cursor == 0)
						throw new java.lang.IllegalStateException();
					// A second remove after the same next is silently ignored here, where Java
					// throws IllegalStateException.
					view.map.dict.Remove(keys[cursor - 1]);
				}
			}
		}
	}
}
