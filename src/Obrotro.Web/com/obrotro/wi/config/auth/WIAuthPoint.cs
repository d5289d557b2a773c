using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// Users authenticate at the site, by the methods of the setting WIAuthenticationMethods.
	/// </summary>
	public class WIAuthPoint : AuthPoint
	{
		private java.util.Map methods;

		/// <summary> methods: the enabled methods' settings, by WIAuthType.</summary>
		public WIAuthPoint(java.util.Map methods)
		{
			this.methods = methods;
		}

		/// <summary> The settings of an enabled method; null when it is not enabled.</summary>
		public virtual AuthMethod getAuthMethod(WIAuthType type)
		{
			return (type == null) ? null : (AuthMethod)methods.get(type);
		}

		public virtual bool isAuthMethodEnabled(WIAuthType type)
		{
			return getAuthMethod(type) != null;
		}
	}
}
