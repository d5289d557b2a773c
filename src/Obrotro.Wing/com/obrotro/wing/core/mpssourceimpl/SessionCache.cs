namespace com.obrotro.wing.core.mpssourceimpl
{
	/// <summary>Class to manage sets of cached sessions provided by a source. </summary>
	public class SessionCache
	{
		
		public SessionCache()
		{
			// Only set to true if we have a session set with active sessions (ticket)
			sessions = null;
			hasActiveSessions = false;
		}
		
		
		/// <param name="newSessions">the sessions, if null - the cache is cleared
		/// </param>
		/// <param name="includesActive">whether the session list includes active sessions (tickets)
		/// </param>
		public virtual void  setSessions(AppSet newSessions, bool includesActive)
		{
			// Sessions and the active flag change together under the same lock, so readers never
			// see one without the other.
			lock (this)
			{
				if (newSessions == null)
				{
					sessions = null;
					hasActiveSessions = false;
				}
				else
				{
					sessions = newSessions;
					hasActiveSessions = includesActive;
				}
			}
		}
		
		
		/// <param name="active">whether the session list request is for active sessions (tickets)
		/// </param>
		/// <returns> true if this instance has sessions and they are consistent with request 
		/// </returns>
		public virtual bool hasSessions(bool active)
		{
			lock (this)
			{
				// A cache filled without active sessions cannot answer a request for them, but a
				// cache filled with them answers both kinds.
				if (active == true)
				{
					return sessions != null && hasActiveSessions;
				}
				else
				{
					return sessions != null;
				}
			}
		}
		
		
		/// <returns> SessionSet for cached set of sessions, if null - the cache is empty or inconsistent with request 
		/// </returns>
		public virtual AppSet getSessions(bool active)
		{
			lock (this)
			{
				// hasSessions takes the same lock again, which is allowed because the lock is
				// re-entrant for the same thread.
				if (hasSessions(active))
				{
					return sessions;
				}
				else
				{
					return null;
				}
			}
		}
		
		// the cached set of sessions
		private AppSet sessions;
		
		// whether the session set contains active sessions
		private bool hasActiveSessions;
	}
}
