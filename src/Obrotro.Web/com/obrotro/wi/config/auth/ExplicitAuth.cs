using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// The settings of logon with a user name and password: AllowUserPasswordChange (Never,
	/// Always or Expired-Only; Never by default), the password expiry warning
	/// (ShowPasswordExpiryWarning, PasswordExpiryWarningPeriod) and TwoFactorAuthenticationMethod
	/// (None, SecurID, SafeWord or RADIUS).
	/// </summary>
	public abstract class ExplicitAuth : AuthMethod
	{
		private AllowChangePassword passwordChangePolicy;
		private PasswordExpiryWarningPolicy passwordExpiryWarnPolicy;
		private TwoFactorAuthMethod twoFactorAuth;

		protected ExplicitAuth(ConfigurationValues values) : base(WIAuthType.EXPLICIT, values)
		{
			passwordChangePolicy = AllowChangePassword.fromString(values.getString("AllowUserPasswordChange", "Never"));
			if (passwordChangePolicy == null)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "AllowUserPasswordChange" });
			}
			passwordExpiryWarnPolicy = new PasswordExpiryWarningPolicy(values);
			twoFactorAuth = TwoFactorAuthMethod.fromConfiguration(values);
		}

		public virtual AllowChangePassword getPasswordChangePolicy()
		{
			return passwordChangePolicy;
		}

		public virtual PasswordExpiryWarningPolicy getPasswordExpiryWarnPolicy()
		{
			return passwordExpiryWarnPolicy;
		}

		public override TwoFactorAuthMethod getTwoFactorAuth()
		{
			return twoFactorAuth;
		}
	}
}
