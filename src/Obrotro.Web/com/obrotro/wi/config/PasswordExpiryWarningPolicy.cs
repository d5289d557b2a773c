using System;
using com.obrotro.wing;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// When users are warned that their password will expire. ShowPasswordExpiryWarning: Never,
	/// Windows (when the domain's own warning period has begun; the default) or Custom (when
	/// no more than PasswordExpiryWarningPeriod days, 14 by default, are left).
	/// </summary>
	public class PasswordExpiryWarningPolicy
	{
		private String mode;
		private int warningPeriod;

		public PasswordExpiryWarningPolicy(ConfigurationValues values)
		{
			mode = values.getString("ShowPasswordExpiryWarning", "Windows");
			if (!mode.Equals("Never", StringComparison.OrdinalIgnoreCase) && !mode.Equals("Windows", StringComparison.OrdinalIgnoreCase)
				&& !mode.Equals("Custom", StringComparison.OrdinalIgnoreCase))
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "ShowPasswordExpiryWarning" });
			}
			warningPeriod = values.getInt("PasswordExpiryWarningPeriod", 14);
		}

		public virtual bool isUserNotificationRequired(AccessTokenValidity validity)
		{
			if (validity == null || mode.Equals("Never", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			if (mode.Equals("Windows", StringComparison.OrdinalIgnoreCase))
			{
				return validity.isPasswordWarningRequired();
			}
			int days = validity.getDaysUntilPasswordExpiry();
			return days >= 0 && days <= warningPeriod;
		}
	}
}
