using System;

namespace com.obrotro.wing.core.mpssourceimpl
{
	/// <summary> A thread-safe ticket cache containing tickets and tags associated with an access token </summary>
	public class TicketCache
	{
		/// <summary>Cache with expiry support</summary>
		private TicketCache()
		{
			// Public methods are synchronized to ensure thread safe behavior
			// Users will have several IDs and hence several tickets.
			// It's presumed they'll all be used reasonably quickly, so this simple cache will suffice.
			ticketsAndTags = null;
			ticketsAndTags = new java.util.LinkedList();
		}
		
		
		/// <summary> The user's ticket cache for the farm, kept in the user's session cache; null
		/// when there is no user environment or token to keep it for.</summary>
		public static TicketCache getTicketCache(com.obrotro.wing.UserEnvironmentAdaptor userEnv, System.String farmName, com.obrotro.authentication.tokens.AccessToken accessToken)
		{
			if (userEnv == null || userEnv.getSessionCache() == null || accessToken == null)
			{
				return null;
			}
			java.util.Map sessionCache = userEnv.getSessionCache();
			System.String key = "Obrotro.MPSSource." + farmName + ".TicketCache." + UserKey.makeUserKey(accessToken);
			lock (sessionCache)
			{
				TicketCache cache = (TicketCache) sessionCache.get(key);
				if (cache == null)
				{
					cache = new TicketCache();
					sessionCache.put(key, cache);
				}
				return cache;
			}
		}
		
		/// <summary> returns a list of all tickets and tags associated with the access token. The expired tickets are purged first.
		/// 
		/// The ticket and tag will be two members of a string array, and elements are positioned so as to
		/// send the most recently stored ticket and tag first, so that an XML RPC request can directly use the returned List.
		/// </summary>
		public virtual java.util.List getTicketsAndTags()
		{
			lock (this)
			{
				removeExpiredTickets();

				java.util.Iterator storeItr = ticketsAndTags.iterator();
				java.util.LinkedList ret = new java.util.LinkedList();
				while (storeItr.hasNext())
				{
					TicketStore store = (TicketStore) storeItr.next();
					// this causes remote side to "see" the list in the reverse order.
					// Presumed that Remote side should preferably be using the first ticket & tag (deterministic or "safer")
					System.String[] pair = new System.String[2];
					pair[0] = store.ticketTag;
					pair[1] = store.ticket;
					// addFirst reverses storage order, so the most recently stored pair comes
					// first, tag at index 0 and ticket at index 1.
					ret.addFirst(pair);
				}
				return  ret;
			}
		}
		
		
		public virtual void  storeTicketAndTag(System.String ticketTag, System.String ticket, int ticketTTL)
		{
			lock (this)
			{
				removeExpiredTickets();

				// Subtracting the .NET tick count of 1970-01-01 UTC gives Unix time; dividing by
				// ticks per millisecond and then by 1000 gives whole seconds.
				long currentTimeInSeconds = (long) (System.DateTime.UtcNow.Ticks-621355968000000000) / TimeSpan.TicksPerMillisecond / 1000;
				// A TTL of 0 stays valid until the clock passes the expiry second, since removal
				// needs the current time to be strictly greater.
				long expiryInSeconds = currentTimeInSeconds + ticketTTL;

				TicketStore store = new TicketStore(ticketTag, ticket, expiryInSeconds);

				// Entries are appended, so the list holds oldest first.
				ticketsAndTags.add(store);
			}
		}
		
		private void  removeExpiredTickets()
		{
			long currentTimeInSeconds = (long) (System.DateTime.UtcNow.Ticks-621355968000000000)/ TimeSpan.TicksPerMillisecond / 1000;
			java.util.Iterator storeItr = ticketsAndTags.iterator();
			while (storeItr.hasNext())
			{
				TicketStore store = (TicketStore) storeItr.next();
				// Every entry is checked, since differing TTLs mean expiry is not in insertion
				// order.
				if (currentTimeInSeconds > store.expiryTimeSec)
				{
					storeItr.remove();
				}
			}
		}
		
		// A linked list of TicketStore elements
		private java.util.LinkedList ticketsAndTags;
	}
}
