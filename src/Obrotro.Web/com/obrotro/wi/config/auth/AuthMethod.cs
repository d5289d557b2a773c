using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// The settings of one logon method. The user names it accepts: CredentialFormat (All, UPN
	/// or DomainUsername), LoginDomains with RestrictDomains (Off) for the domains allowed, and
	/// UPNSuffixes for the UPN suffixes allowed (any when empty). For the single sign-on methods,
	/// SingleSignOnAuthentication (Password or Kerberos) says how the farms are told who the user
	/// is; each method has its own way to authenticate the launched sessions.
	/// </summary>
	public class AuthMethod
	{
		private WIAuthType type;
		private CredentialFormat credentialFormat;
		private java.util.List domains;
		private bool domainsRestricted;
		private java.util.List upnSuffixes;
		private MPSAuthType authToMPS;

		public AuthMethod(WIAuthType type, ConfigurationValues values)
		{
			this.type = type;
			credentialFormat = CredentialFormat.fromString(values.getString("CredentialFormat", "All"));
			if (credentialFormat == null)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "CredentialFormat" });
			}
			domains = values.getList("LoginDomains");
			domainsRestricted = values.getBoolean("RestrictDomains", false);
			upnSuffixes = values.getList("UPNSuffixes");
			authToMPS = (values.getString("SingleSignOnAuthentication", "Password").Equals("Kerberos", StringComparison.OrdinalIgnoreCase)
				&& type != WIAuthType.EXPLICIT) ? MPSAuthType.KERBEROS_PASSTHROUGH : MPSAuthType.PASSWORD;
		}

		public virtual CredentialFormat getCredentialFormat()
		{
			return credentialFormat;
		}

		public virtual bool getDomainsRestricted()
		{
			return domainsRestricted;
		}

		/// <summary> Whether the domain is one of LoginDomains, ignoring case.</summary>
		public virtual bool isValidDomain(String domain)
		{
			return containsIgnoreCase(domains, domain);
		}

		public virtual java.util.List getUPNSuffixes()
		{
			return upnSuffixes;
		}

		public virtual bool isValidUPNSuffix(String suffix)
		{
			return containsIgnoreCase(upnSuffixes, suffix);
		}

		private static bool containsIgnoreCase(java.util.List list, String s)
		{
			java.util.Iterator it = list.iterator();
			while (it.hasNext())
			{
				if (String.Equals((String)it.next(), s, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary> The second factor of the logon; none for this method.</summary>
		public virtual TwoFactorAuthMethod getTwoFactorAuth()
		{
			return null;
		}

		public virtual MPSAuthType getAuthToMPS()
		{
			return authToMPS;
		}

		/// <summary>
		/// How launched sessions authenticate: pass-through for single sign-on, smart card for
		/// certificate logon, both for certificate single sign-on; null (the ticket) otherwise.
		/// </summary>
		public virtual IcaAuthType getAuthToICAServer()
		{
			if (type == WIAuthType.SINGLE_SIGN_ON)
			{
				return authToMPS == MPSAuthType.KERBEROS_PASSTHROUGH ? IcaAuthType.KERBEROS_PASSTHROUGH : IcaAuthType.PASSTHROUGH;
			}
			if (type == WIAuthType.CERTIFICATE)
			{
				return IcaAuthType.SMARTCARD;
			}
			if (type == WIAuthType.CERTIFICATE_SINGLE_SIGN_ON)
			{
				return IcaAuthType.SMARTCARD_PASSTHROUGH;
			}
			return null;
		}
	}
}
