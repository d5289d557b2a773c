using System;
using System.Web;
using System.Web.SessionState;
using com.obrotro.wing;
using com.obrotro.wi.util;

namespace com.obrotro.wing.aspnetadaptor
{
	/// <summary>
	/// One user's environment in an ASP.NET site. The session cache and the session state are
	/// maps kept in the ASP.NET session. The client-session, user and device states are maps of
	/// strings kept in the browser: the client-session state in a cookie that lasts while the
	/// browser runs, the user and device states in cookies that last a year. They are read from
	/// the request when first asked for, and written to the response by commitState.
	/// </summary>
	public class ASPNetUserEnvironmentAdaptor : UserEnvironmentAdaptor
	{
		private const string DESCRIPTION = "ASP.NET User Environment Adaptor";

		public const string SESSION_CACHE_KEY = "com.obrotro.wing.aspnetadaptor.SessionCache";
		public const string SESSION_STATE_KEY = "com.obrotro.wing.aspnetadaptor.SessionState";

		public const string CLIENT_SESSION_COOKIE = "WINGSession";
		public const string USER_COOKIE = "WIUser";
		public const string DEVICE_COOKIE = "WINGDevice";

		private HttpContext context;
		private java.util.Map clientSessionState;
		private java.util.Map userState;
		private java.util.Map deviceState;
		private bool committed;

		public ASPNetUserEnvironmentAdaptor(HttpContext context)
		{
			if (context == null)
			{
				throw new java.lang.IllegalArgumentException("The HTTP context cannot be null");
			}
			this.context = context;
		}

		private java.util.Map getSessionMap(string key)
		{
			HttpSessionState session = context.Session;
			if (session == null)
			{
				throw new java.lang.IllegalStateException("No session state is available");
			}
			java.util.Map map = session[key] as java.util.Map;
			if (map == null)
			{
				map = java.util.Collections.synchronizedMap(new java.util.HashMap());
				session[key] = map;
			}
			return map;
		}

		private java.util.Map readCookie(string name)
		{
			HttpCookie cookie = context.Request.Cookies[name];
			java.util.Map map = (cookie == null || cookie.Value == null) ? null : Cookies.parseCookieValue(cookie.Value);
			return (map != null) ? map : new java.util.HashMap();
		}

		private void writeCookie(string name, java.util.Map state, bool persistent)
		{
			HttpCookie cookie = new HttpCookie(name, Cookies.formatCookieValue(state));
			string path = context.Request.ApplicationPath;
			cookie.Path = path.EndsWith("/") ? path : path + "/";
			cookie.HttpOnly = true;
			if (context.Request.IsSecureConnection)
			{
				cookie.Secure = true;
			}
			if (persistent)
			{
				cookie.Expires = DateTime.Now.AddYears(1);
			}
			context.Response.Cookies.Set(cookie);
		}

		public virtual java.util.Map getSessionCache()
		{
			return getSessionMap(SESSION_CACHE_KEY);
		}

		public virtual java.util.Map getSessionState()
		{
			return getSessionMap(SESSION_STATE_KEY);
		}

		public virtual java.util.Map getClientSessionState()
		{
			if (clientSessionState == null)
			{
				clientSessionState = readCookie(CLIENT_SESSION_COOKIE);
			}
			return clientSessionState;
		}

		public virtual java.util.Map getUserState()
		{
			if (userState == null)
			{
				userState = readCookie(USER_COOKIE);
			}
			return userState;
		}

		public virtual java.util.Map getDeviceState()
		{
			if (deviceState == null)
			{
				deviceState = readCookie(DEVICE_COOKIE);
			}
			return deviceState;
		}

		/// <summary>
		/// Writes the browser-held states that were read (and so perhaps changed) to the
		/// response. Only the first call writes; later ones do nothing.
		/// </summary>
		public virtual void commitState()
		{
			if (committed)
			{
				return;
			}
			if (clientSessionState != null)
			{
				writeCookie(CLIENT_SESSION_COOKIE, clientSessionState, false);
			}
			if (userState != null)
			{
				writeCookie(USER_COOKIE, userState, true);
			}
			if (deviceState != null)
			{
				writeCookie(DEVICE_COOKIE, deviceState, true);
			}
			committed = true;
		}

		public virtual bool isCommitted()
		{
			return committed;
		}

		/// <summary> Ends the adaptor's use for this request; the stored state stays.</summary>
		public virtual void destroy()
		{
		}

		public virtual string getComponentDescription()
		{
			return DESCRIPTION;
		}

		public virtual int getComponentVersionMajor()
		{
			return 1;
		}

		public virtual int getComponentVersionMinor()
		{
			return 0;
		}

		public virtual long getComponentRevision()
		{
			return 0;
		}

		public virtual string getComponentVendor()
		{
			return "Obrotro Systems Inc.";
		}

		public virtual Component[] getChildComponents()
		{
			return new Component[0];
		}
	}
}
