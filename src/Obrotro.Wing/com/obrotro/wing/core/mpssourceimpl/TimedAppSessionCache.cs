using System;
using com.obrotro.authentication.tokens;
namespace com.obrotro.wing.core.mpssourceimpl
{
	/// <summary> Cache of SessionCaches with different validity periods in the 
	/// values stored and a fast first access.
	/// </summary>
	public class TimedAppSessionCache
	{
		
		/// <summary>Constructor.
		/// 
		/// </summary>
		/// <param name="validityPeriodInMillis">the amount of time to store the cached applications sessions for 
		/// </param>
		public TimedAppSessionCache(long validityPeriodInMillis)
		{
			this.validityPeriodInMillis = validityPeriodInMillis;
			sessionCacheList = new java.util.LinkedList();
		}

		/// <summary>Inserts a key-value pair. The value contains a SessionCache and the time at which it was
		/// created.
		/// </summary>
		/// <param name="token">        access token of the user.
		/// </param>
		/// <param name="sessionCache">a session cache
		/// </param>
		public virtual void  put(AccessToken token, SessionCache sessionCache)
		{

			TimestampedSessionData tsd = new TimestampedSessionData(sessionCache);

			// A token that yields no user key is not cached.
			UserKey key = UserKey.makeUserKey(token);
			if (key != null)
			{
				SessionListEntry entry = new SessionListEntry(key, tsd);
				lock (sessionCacheList)
				{
					// Entries are only appended, so the list is oldest first, which lets purge
					// stop at the first valid entry.
					sessionCacheList.add(entry);
				}
			}
		}
		
		/// <summary>Gets the SessionCache for a given user if it is still valid.
		/// 
		/// </summary>
		/// <param name="token">the user's access token
		/// </param>
		/// <returns>null or the  SessionCache corresponding to the given user.
		/// </returns>
		public virtual SessionCache get(AccessToken token)
		{
			TimestampedSessionData timedData = null;
			
			// free all the elements that have timed 
			// out so far...
			purge();
			
			object key = UserKey.makeUserKey(token);
			if (key != null)
			{
				lock (sessionCacheList)
				{
					java.util.ListIterator iter = sessionCacheList.listIterator();

					// The loop keeps running after a match, so the newest entry for a user wins
					// when several exist.
					while (iter.hasNext())
					{
						SessionListEntry entry = (SessionListEntry) iter.next();
						if (key.Equals(entry.getKey()))
						{
							timedData = entry.getTimestampedSessionData();
						}
					}
				}
			}
			
			SessionCache entries = null;
			if (timedData != null)
			{
				//if the time data has not timed out return it.
				if (timedData.isValid(validityPeriodInMillis))
				{
					entries = timedData.getSessionCache();
				}
			}
			return entries;
		}
		
		/// <summary>Removes from the cache all entries corresponding to a user.
		/// 
		/// </summary>
		/// <param name="token">access token of the user.
		/// </param>
		public virtual void  remove(AccessToken token)
		{
			purge();
			
			object key = UserKey.makeUserKey(token);
			if (key != null)
			{

				lock (sessionCacheList)
				{
					java.util.ListIterator iter = sessionCacheList.listIterator();

					while (iter.hasNext())
					{
						SessionListEntry entry = (SessionListEntry) iter.next();
						// Every entry for the user is removed, not only the newest.
						if (key.Equals(entry.getKey()))
						{
							iter.remove();
						}
					}
				}
			}
		}
		
		// Removes the timed out elements from the cache.
		private void  purge()
		{
			lock (sessionCacheList)
			{
				java.util.ListIterator iter = sessionCacheList.listIterator();
				while (iter.hasNext())
				{
					SessionListEntry entry = (SessionListEntry) iter.next();
					
					// since our session cache is a linked list, we will simply walk a forward
					// iterator through this list. Each entry will have a timestamp. The first
					// entry that has not expired tells us to stop.
					if (entry.getTimestampedSessionData().isValid(validityPeriodInMillis))
					{
						break;
					}
					else
					{
						//timed out
						entry.getKey().destroy();
						iter.remove();
					}
				}
			}
		}

		//the amount of time to validate the cached session data for
		private long validityPeriodInMillis;
		
		//the list of cached sessions
		private java.util.LinkedList sessionCacheList;

	}
}
