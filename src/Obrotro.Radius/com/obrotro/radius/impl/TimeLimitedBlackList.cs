namespace com.obrotro.radius.impl
{
	using System;
	using System.Collections;

	/// <summary>
	/// Items added stay listed for the duration (ms). When every item asked about is listed, the
	/// one listed longest is let through again once the recovery delay (ms) has passed since the
	/// last listing or letting through, so a client whose servers all failed tries again without
	/// waiting out the whole duration.
	/// </summary>
	public class TimeLimitedBlackList
	{
		private long m_duration;
		private long m_recoveryDelay;
		private Hashtable m_expiries;
		private long m_lastChange;

		public TimeLimitedBlackList(long duration, long recoveryDelay)
		{
			this.m_duration = duration;
			this.m_recoveryDelay = recoveryDelay;
			this.m_expiries = new Hashtable();
			this.m_lastChange = 0L;
		}

		private static long now()
		{
			return DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
		}

		public virtual void add(object item)
		{
			lock (this)
			{
				this.m_lastChange = now();
				this.m_expiries[item] = this.m_lastChange + this.m_duration;
			}
		}

		/// <summary>
		/// Returns the items that are not listed, in the order given; listings that have run out
		/// are dropped on the way.
		/// </summary>
		public virtual object[] filterAndHandleRecovery(object[] items)
		{
			lock (this)
			{
				long time = now();
				ArrayList usable = new ArrayList();
				object oldest = null;
				foreach (object item in items)
				{
					object expiry = this.m_expiries[item];
					if (expiry == null || (long)expiry <= time)
					{
						this.m_expiries.Remove(item);
						usable.Add(item);
					}
					else if (oldest == null || (long)expiry < (long)this.m_expiries[oldest])
					{
						oldest = item;
					}
				}
				if (usable.Count == 0 && oldest != null && time - this.m_lastChange >= this.m_recoveryDelay)
				{
					this.m_lastChange = time;
					this.m_expiries.Remove(oldest);
					usable.Add(oldest);
				}
				return usable.ToArray();
			}
		}
	}
}
