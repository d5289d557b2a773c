using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// A second factor asked for after the password: SecurID, SafeWord or RADIUS. Its name,
	/// in lower case, is the logon page that asks for it.
	/// </summary>
	public abstract class TwoFactorAuthMethod
	{
		private String name;

		protected TwoFactorAuthMethod(String name)
		{
			this.name = name;
		}

		public virtual String getName()
		{
			return name;
		}

		/// <summary> The method TwoFactorAuthenticationMethod names; null for None or no setting.</summary>
		public static TwoFactorAuthMethod fromConfiguration(ConfigurationValues values)
		{
			String name = values.getString("TwoFactorAuthenticationMethod", "None");
			if (name.Equals("None", StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			if (name.Equals("SecurID", StringComparison.OrdinalIgnoreCase))
			{
				return new SecurIDAuth(values);
			}
			if (name.Equals("SafeWord", StringComparison.OrdinalIgnoreCase))
			{
				return new SafeWordAuth();
			}
			if (name.Equals("RADIUS", StringComparison.OrdinalIgnoreCase))
			{
				return new RADIUSAuth(values);
			}
			throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "TwoFactorAuthenticationMethod" });
		}
	}
}
