/*
 * Pairs a UserKey with the TimestampedSessionData recorded for it, so one entry carries both the
 * lookup identity and the cached session with its creation time. Both references are set once in
 * the constructor and only read afterwards.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.wing.core.mpssourceimpl
{
	[JavaFlags(32)]
	public class SessionListEntry
	{
		public SessionListEntry(UserKey key, TimestampedSessionData timestampedSessionData)
		{
			this.key = key;
			this.timestampedSessionData = timestampedSessionData;
		}

		public virtual UserKey getKey()
		{
			return this.key;
		}

		public virtual TimestampedSessionData getTimestampedSessionData()
		{
			return this.timestampedSessionData;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// base.MemberwiseClone makes a shallow copy, so the clone shares the same key and
			// session data objects.
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private UserKey key;
		private TimestampedSessionData timestampedSessionData;
	}
}
