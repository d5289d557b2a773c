using System.Collections.Generic;

namespace com.obrotro.wing.util.serviceselector
{
	/// <summary>
	/// Equivalent services (a farm's XML services) in the order they are tried. A service that
	/// failed is passed over by every selector until retryMillis have gone by, then tried again.
	/// </summary>
	public class ServicePool
	{
		/// <summary>
		/// How long a failed service is passed over unless the pool says otherwise: one minute.
		/// </summary>
		public const long DEFAULT_RETRY_MILLIS = 60000L;

		private java.util.List services;
		private long retryMillis;
		private Dictionary<object, long> failedAt = new Dictionary<object, long>();

		public ServicePool(java.util.List services) : this(services, DEFAULT_RETRY_MILLIS)
		{
		}

		public ServicePool(java.util.List services, long retryMillis)
		{
			if (services == null)
			{
				throw new java.lang.IllegalArgumentException("services must be non-null");
			}
			this.services = services;
			this.retryMillis = retryMillis;
		}

		/// <summary>
		/// A selector for one operation.
		/// </summary>
		public virtual ServiceSelector getServiceSelector()
		{
			return new ServiceSelector(this);
		}

		internal java.util.List getServices()
		{
			return services;
		}

		internal bool isFailed(object service)
		{
			lock (failedAt)
			{
				long at;
				if (!failedAt.TryGetValue(service, out at))
				{
					return false;
				}
				if (java.lang.System.currentTimeMillis() - at >= retryMillis)
				{
					failedAt.Remove(service);
					return false;
				}
				return true;
			}
		}

		internal void markFailed(object service)
		{
			lock (failedAt)
			{
				failedAt[service] = java.lang.System.currentTimeMillis();
			}
		}
	}
}
