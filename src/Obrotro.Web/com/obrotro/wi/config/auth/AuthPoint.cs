using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// Where users authenticate: at the site itself, at the gateway, at the web server,
	/// or at a federation service. Set by the setting AuthenticationPoint (WebInterface,
	/// AccessGateway, WebServer, ADFS or 3rdParty).
	/// </summary>
	public abstract class AuthPoint
	{
		/// <summary> Whether the users' identities come from a federation service.</summary>
		public virtual bool isFederated()
		{
			return false;
		}

		public virtual bool isAGAuthPoint()
		{
			return false;
		}
	}
}
