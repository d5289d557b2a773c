using System;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// How users log on. AuthenticationPoint (WebInterface, AccessGateway, WebServer, ADFS or
	/// 3rdParty; WebInterface by default) says where; WIAuthenticationMethods (Explicit,
	/// Anonymous, SingleSignOn, Certificate, CertificateSingleSignOn; Explicit by default) the
	/// methods the site offers; ExplicitAuthenticationType (UDP or NDS) the kind of explicit
	/// logon. Also AllowCustomizeAutoLogin (Off) and HideAccountLockedDisabledErrors (Off).
	/// </summary>
	public class AuthenticationConfiguration
	{
		/// <summary> The settings read here and by the logon methods' and points' classes.</summary>
		private static readonly String[] SETTINGS = { "AuthenticationPoint", "WIAuthenticationMethods", "ExplicitAuthenticationType",
			"AGAuthenticationMethod", "AGEWebServiceURL", "AGPromptPassword", "AllowCustomizeAutoLogin", "HideAccountLockedDisabledErrors",
			"CredentialFormat", "LoginDomains", "RestrictDomains", "UPNSuffixes", "SingleSignOnAuthentication", "AllowUserPasswordChange",
			"NDSContexts", "HideDomainField", "DomainSelection", "TwoFactorAuthenticationMethod", "RADIUSServers", "RADIUSLoadBalancing",
			"RADIUSRetryMaximum", "SecurIDPasswordIntegration", "SecurIDUseFullyQualifiedUsernames" };

		private java.util.Map settings = new java.util.HashMap();
		private AuthPoint authPoint;
		private java.util.Map methods = new java.util.HashMap();
		private bool allowCustomizeAutoLogin;
		private bool hideAccountLockedDisabledErrors;

		public AuthenticationConfiguration(ConfigurationValues values)
		{
			foreach (String name in SETTINGS)
			{
				settings.put(name, values.getString(name));
			}
			java.util.Iterator it = ConfigurationValues.splitList(values.getString("WIAuthenticationMethods", "Explicit")).iterator();
			while (it.hasNext())
			{
				String name = (String)it.next();
				WIAuthType type = WIAuthType.fromString(name);
				if (type == null)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "WIAuthenticationMethods" });
				}
				methods.put(type, createMethod(type, values));
			}

			String point = values.getString("AuthenticationPoint", "WebInterface");
			if (point.Equals("WebInterface", StringComparison.OrdinalIgnoreCase))
			{
				authPoint = new WIAuthPoint(methods);
			}
			else if (point.Equals("AccessGateway", StringComparison.OrdinalIgnoreCase))
			{
				AGAuthenticationMethod agMethod = AGAuthenticationMethod.fromString(values.getString("AGAuthenticationMethod", "Explicit"));
				if (agMethod == null)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "AGAuthenticationMethod" });
				}
				authPoint = new AGAuthPoint(agMethod, values.getString("AGEWebServiceURL"), values.getBoolean("AGPromptPassword", false));
			}
			else if (point.Equals("WebServer", StringComparison.OrdinalIgnoreCase))
			{
				authPoint = new WebServerAuthPoint();
			}
			else if (point.Equals("ADFS", StringComparison.OrdinalIgnoreCase) || point.Equals("3rdParty", StringComparison.OrdinalIgnoreCase))
			{
				authPoint = new ADFSAuthPoint();
			}
			else
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "AuthenticationPoint" });
			}
			allowCustomizeAutoLogin = values.getBoolean("AllowCustomizeAutoLogin", false);
			hideAccountLockedDisabledErrors = values.getBoolean("HideAccountLockedDisabledErrors", false);
		}

		private static AuthMethod createMethod(WIAuthType type, ConfigurationValues values)
		{
			if (type != WIAuthType.EXPLICIT)
			{
				return new AuthMethod(type, values);
			}
			String kind = values.getString("ExplicitAuthenticationType", "UDP");
			if (kind.Equals("UDP", StringComparison.OrdinalIgnoreCase))
			{
				return new ExplicitUDPAuth(values);
			}
			if (kind.Equals("NDS", StringComparison.OrdinalIgnoreCase))
			{
				return new ExplicitNDSAuth(values);
			}
			throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "ExplicitAuthenticationType" });
		}

		/// <summary>
		/// The authentication settings by name, as they are set (null where not set): a change to
		/// any of them ends the sessions that began before it.
		/// </summary>
		public virtual java.util.Map getSettings()
		{
			return settings;
		}

		public virtual AuthPoint getAuthPoint()
		{
			return authPoint;
		}

		/// <summary> The settings of the named method (a WIAuthenticationMethods name); null when not enabled.</summary>
		public virtual AuthMethod getMethod(String name)
		{
			WIAuthType type = WIAuthType.fromString(name);
			return (type == null) ? null : (AuthMethod)methods.get(type);
		}

		public virtual bool isEnabledMethod(String name)
		{
			return getMethod(name) != null;
		}

		public virtual bool getAllowCustomizeAutoLogin()
		{
			return allowCustomizeAutoLogin;
		}

		public virtual bool getHideAccountLockedDisabledErrors()
		{
			return hideAccountLockedDisabledErrors;
		}
	}
}
