namespace com.obrotro.wing.util
{
	/// <summary>
	/// Cache wrappers.
	/// </summary>
	public sealed class Caches
	{
		private Caches()
		{
		}

		/// <summary>
		/// A cache whose calls take turns, for use by several threads.
		/// </summary>
		public static Cache synchronizedCache(Cache cache)
		{
			return new SynchronizedCache(cache);
		}

		private class SynchronizedCache : Cache
		{
			private Cache cache;

			public SynchronizedCache(Cache cache)
			{
				this.cache = cache;
			}

			public object get(object key, object tag)
			{
				lock (this)
				{
					return cache.get(key, tag);
				}
			}

			public void put(object key, object tag, object value)
			{
				lock (this)
				{
					cache.put(key, tag, value);
				}
			}
		}
	}
}
