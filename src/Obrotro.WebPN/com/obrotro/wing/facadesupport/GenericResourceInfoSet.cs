using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// Found resource infos and how complete the search was; read as applications or sessions
	/// when the infos are of that kind.
	/// </summary>
	public class GenericResourceInfoSet : ResourceInfoSet, ApplicationInfoSet, SessionInfoSet
	{
		private ResourceInfo[] resources;
		private SearchStatus status;

		public GenericResourceInfoSet(ResourceInfo[] resources, SearchStatus status)
		{
			if (resources == null || status == null)
			{
				throw new java.lang.IllegalArgumentException("resources and status must be non-null");
			}
			this.resources = resources;
			this.status = status;
		}

		public virtual SearchStatus getStatus()
		{
			return status;
		}

		public virtual ResourceInfo[] getResources()
		{
			return resources;
		}

		public virtual ApplicationInfo[] getApps()
		{
			return System.Array.ConvertAll(resources, r => (ApplicationInfo) r);
		}

		public virtual SessionInfo[] getSessions()
		{
			return System.Array.ConvertAll(resources, r => (SessionInfo) r);
		}
	}
}
