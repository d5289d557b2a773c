using System.Collections.Generic;

namespace com.obrotro.wing.util.serviceselector
{
	/// <summary>
	/// Picks services from a pool for one operation: the first in the pool's order that has not
	/// failed and has not been tried in this operation. A failed mark is kept by the pool for
	/// later operations; a tried mark (the service answered but could not help) only by this
	/// selector.
	/// </summary>
	public class ServiceSelector
	{
		private ServicePool pool;
		private List<object> tried = new List<object>();

		internal ServiceSelector(ServicePool pool)
		{
			this.pool = pool;
		}

		/// <summary>
		/// The next service to use, or null when none is left.
		/// </summary>
		public virtual object getService()
		{
			java.util.Iterator it = pool.getServices().iterator();
			while (it.hasNext())
			{
				object service = it.next();
				if (!tried.Contains(service) && !pool.isFailed(service))
				{
					return service;
				}
			}
			return null;
		}

		public virtual void markFailed(object service)
		{
			if (service != null)
			{
				pool.markFailed(service);
			}
		}

		public virtual void markTried(object service)
		{
			if (service != null)
			{
				tried.Add(service);
			}
		}

		public virtual void clearTriedServices()
		{
			tried.Clear();
		}
	}
}
