using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// Users authenticate at the gateway, which hands them to the site. Settings:
	/// AGAuthenticationMethod (Explicit, SmartCard or SmartCardKerberos), AGEWebServiceURL (the
	/// gateway's authentication service) and AGPromptPassword (Off).
	/// </summary>
	public class AGAuthPoint : AuthPoint
	{
		private AGAuthenticationMethod authenticationMethod;
		private String serviceUrl;
		private bool promptPassword;

		public AGAuthPoint(AGAuthenticationMethod authenticationMethod, String serviceUrl, bool promptPassword)
		{
			this.authenticationMethod = authenticationMethod;
			this.serviceUrl = serviceUrl;
			this.promptPassword = promptPassword;
		}

		public virtual AGAuthenticationMethod getAuthenticationMethod()
		{
			return authenticationMethod;
		}

		public virtual String getAGAuthenticationServiceUrl()
		{
			return serviceUrl;
		}

		public virtual bool isPromptPasswordEnabled()
		{
			return promptPassword;
		}

		public override bool isAGAuthPoint()
		{
			return true;
		}
	}
}
