/*
 * Holds the two SecurID flags, read once when TwoFactorAuthMethod.fromConfiguration picks SecurID.
 * The base class keeps the name "SecurID", and the getters return the flags unchanged.
 */
using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// RSA SecurID: SecurIDPasswordIntegration (Off) and SecurIDUseFullyQualifiedUsernames (Off).
	/// </summary>
	public class SecurIDAuth : TwoFactorAuthMethod
	{
		private bool usePasswordIntegration;
		private bool useFullyQualifiedUsernames;

		public SecurIDAuth(ConfigurationValues values) : base("SecurID")
		{
			usePasswordIntegration = values.getBoolean("SecurIDPasswordIntegration", false);
			useFullyQualifiedUsernames = values.getBoolean("SecurIDUseFullyQualifiedUsernames", false);
		}

		public virtual bool getUsePasswordIntegration()
		{
			return usePasswordIntegration;
		}

		public virtual bool getUseFullyQualifiedUsernames()
		{
			return useFullyQualifiedUsernames;
		}
	}
}
