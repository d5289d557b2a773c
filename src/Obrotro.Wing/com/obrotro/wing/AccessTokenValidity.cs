/*
 * Pairs the result of one token check, fixed when the object is constructed, with password expiry
 * details that the checker sets afterwards through the setters.
 */
using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// The result of checking an access token, with the password expiry details the farm gave.
	/// </summary>
	public class AccessTokenValidity
	{
		private AccessTokenValidationResult validationResult;
		/// <summary>
		/// This stays false until set, and daysUntilPasswordExpiry stays 0, so a result built from
		/// the constructor alone reports no warning.
		/// </summary>
		private bool passwordWarningRequired;
		private int daysUntilPasswordExpiry;

		public AccessTokenValidity(AccessTokenValidationResult validationResult)
		{
			this.validationResult = validationResult;
		}

		public virtual AccessTokenValidationResult getValidationResult()
		{
			return validationResult;
		}

		public virtual bool isPasswordWarningRequired()
		{
			return passwordWarningRequired;
		}

		public virtual void setPasswordWarningRequired(bool value)
		{
			passwordWarningRequired = value;
		}

		public virtual int getDaysUntilPasswordExpiry()
		{
			return daysUntilPasswordExpiry;
		}

		public virtual void setDaysUntilPasswordExpiry(int value)
		{
			daysUntilPasswordExpiry = value;
		}
	}
}
