using System;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// Account self-service: AllowAccountUnlock and AllowPasswordReset (both Off), and
	/// AccountSelfServiceURL, the base URL of the password-manager services.
	/// </summary>
	public class AccountSelfServiceConfiguration
	{
		private bool allowAccountUnlock;
		private bool allowPasswordReset;
		private String serviceBaseURL;

		public AccountSelfServiceConfiguration(ConfigurationValues values)
		{
			allowAccountUnlock = values.getBoolean("AllowAccountUnlock", false);
			allowPasswordReset = values.getBoolean("AllowPasswordReset", false);
			serviceBaseURL = values.getString("AccountSelfServiceURL");
		}

		public virtual bool getAllowAccountUnlock()
		{
			return allowAccountUnlock;
		}

		public virtual bool getAllowPasswordReset()
		{
			return allowPasswordReset;
		}

		public virtual String getServiceBaseURL()
		{
			return serviceBaseURL;
		}
	}
}
