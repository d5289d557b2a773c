/*
 * Names the properties and property values used in the bootstrap configuration file, and adds no
 * behaviour of its own to ConfFile. Reading, lookup and writing all come from the base class, so
 * these constants serve as keys and values for getPropertyValue and setPropertyValue.
 */
namespace com.obrotro.wi.install.file
{
	using System;
	
	public class BootstrapConfiguration:ConfFile
	{
		public const System.String PROP_CONFIGURATION_LOCATION = "ConfigurationLocation";
		public const System.String PROP_SITE_ID_ROOT = "SiteIDRoot";
		public const System.String PROP_SITE_NAME = "SiteName";
		public const System.String PROP_DEFAULT_LOCALE = "DefaultLocale";
		public const System.String PROP_FEDERATED = "Federated";
		public const System.String PROP_AUTHENTICATION_POINT = "AuthenticationPoint";
		public const System.String PROP_AG_PROMPT_PASSWORD = "AGPromptPassword";
		public const System.String PROP_AG_AUTH_SVC_URL = "AGAuthServiceURL";
		
		public const System.String PROP_VAL_AUTH_POINT_WI = "WebInterface";
		public const System.String PROP_VAL_AUTH_POINT_ADFS = "ADFS";
		public const System.String PROP_VAL_AUTH_POINT_AG = "AccessGateway";
		public const System.String PROP_VAL_AUTH_POINT_3RDPARTY = "3rdParty";
		public const System.String PROP_VAL_AUTH_POINT_WEBSERVER = "WebServer";
		
		public const System.String PROP_VAL_AG_SSO_TYPE_BUILTIN = "BuiltIn";
		public const System.String PROP_VAL_AG_SSO_TYPE_ADFS = "ADFS";
		
		public const System.String PROP_VAL_AG_SSO_ADFS_METHOD_KERBEROS = "KerberosDelegation";
		public const System.String PROP_VAL_AG_SSO_ADFS_METHOD_PASSWORD = "PasswordTransfer";
		
		/// <summary>
		/// Starts with an empty property map and reads no file; the path overload instead parses
		/// the file at once and fails with a SiteLibException on an I/O error.
		/// </summary>
		public BootstrapConfiguration():base()
		{
		}
		
		
		/// <exception cref="com.obrotro.wi.install.SiteLibException">
		/// </exception>
		public BootstrapConfiguration(System.String confFilePath):base(confFilePath)
		{
		}
	}
}
