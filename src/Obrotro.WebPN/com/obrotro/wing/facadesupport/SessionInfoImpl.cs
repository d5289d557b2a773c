using com.obrotro.wing.core;
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// A user's session on a farm server; it carries the settings of the application it was
	/// started for.
	/// </summary>
	public class SessionInfoImpl : ResourceInfoImpl, SessionInfo
	{
		public SessionInfoImpl(Resource resource) : base(resource)
		{
		}

		/// <summary>
		/// The application the session was started for, as the session's resource describes it.
		/// </summary>
		public virtual ApplicationInfo getInitialAppInfo()
		{
			return new ApplicationInfoImpl(resource);
		}

		public virtual string getInternalAppName()
		{
			return resource.getAttributeString("Obrotro.IdAtSource");
		}

		public virtual string getHostId()
		{
			return resource.getAttributeString("Obrotro.MPS.HostId");
		}

		public virtual string getHostIdType()
		{
			return resource.getAttributeString("Obrotro.MPS.HostId.Type");
		}

		public virtual string getSessionId()
		{
			return resource.getAttributeString("Obrotro.MPS.SessionId");
		}

		public virtual string getServerType()
		{
			return resource.getAttributeString("Obrotro.MPS.ServerType");
		}
	}
}
