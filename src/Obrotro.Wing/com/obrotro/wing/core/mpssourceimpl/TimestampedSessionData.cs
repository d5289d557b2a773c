/*
 * Wraps a SessionCache with the wall-clock time, in milliseconds, at which the wrapper was built,
 * so callers can later ask whether the cached session is still fresh. Neither the cache reference
 * nor the timestamp changes after construction.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.wing.core.mpssourceimpl
{
	[JavaFlags(32)]
	public class TimestampedSessionData
	{
		public TimestampedSessionData(SessionCache sessionCache)
		{
			this.sessionCache = sessionCache;
			this.timestampInMillis = java.lang.System.currentTimeMillis();
		}

		public virtual SessionCache getSessionCache()
		{
			return this.sessionCache;
		}

		public virtual bool isValid(long validityPeriodInMillis)
		{
			// The comparison is strict. With a 60000 ms period, data made at t=1000 is valid up to
			// t=60999 and invalid from t=61000. With a zero period it is false unless the clock
			// has moved back.
			return java.lang.System.currentTimeMillis() - this.timestampInMillis < validityPeriodInMillis;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private SessionCache sessionCache;
		private long timestampInMillis;
	}
}
