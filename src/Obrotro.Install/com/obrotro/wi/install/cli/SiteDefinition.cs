/*
 * Holds the field values of one site definition, keyed by field name, with a second map of
 * per-instance defaults behind it. get and getString read the explicit map first and fall back to
 * the defaults. put, copySiteDefMap and ToString touch only the explicit entries. The string
 * constants name the fields and accepted values that SiteDefinitionFactory uses when it parses a
 * definition string into the map this class wraps.
 */
using System;
using System.Collections;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wi.install.@config;

namespace com.obrotro.wi.install.cli
{


	public class SiteDefinition:System.Object
	{
        /// <summary>
        /// Keeps the given map by reference, so later put calls change the caller's map too. The
        /// defaults are rebuilt for each instance, so every definition gets its own default
        /// ServiceSource, AuthPoint and list objects.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		public SiteDefinition(java.util.Map siteDefMap)
		{
			this.siteDefMap = siteDefMap;
			
			defaultSiteDefMap = new java.util.HashMap();
			
			defaultSiteDefMap.put(FIELD_SITE_NAME, "");
			
			// The default XML service is one host, "localhost", over HTTP on port 80 with SSL
			// relay port 443. These are the same values the factory fills in for a service that is
			// only partly given.
			com.obrotro.wi.install.@config.ServiceSource serviceSource = new com.obrotro.wi.install.@config.ServiceSource();
			java.util.ArrayList serviceList = new java.util.ArrayList();
			serviceList.add("localhost");
			serviceSource.setServices(serviceList);
			serviceSource.setTransportType(VALUE_HTTP);
			serviceSource.setServicePort(80);
			serviceSource.setSslRelayPort(443);
			
			defaultSiteDefMap.put(FIELD_FARM_NAME, "Farm1");
			defaultSiteDefMap.put(FIELD_XML_SERVICE, serviceSource);
			
			AuthPoint authPoint = new AuthPoint(VALUE_AUTH_POINT_WI);
			
			defaultSiteDefMap.put(FIELD_FEDERATED, java.lang.Boolean.FALSE);
			defaultSiteDefMap.put(FIELD_AUTH_POINT, authPoint);
			
			java.util.List aac = new java.util.ArrayList();
			aac.add(VALUE_REMOTE);
			defaultSiteDefMap.put(FIELD_APP_ACCESS_METHODS, aac);
			defaultSiteDefMap.put(FIELD_UI_BRANDING, VALUE_APPS);
		}
		
		public const System.String FIELDPF_WI = "WI";
		public const System.String FIELDPF_PNA = "PNA";
		public const System.String FIELDPF_MCM = "MCM";
		public const System.String FIELDPF_LID = "DAC";
		
		/// <summary>
		/// The factory scans these prefixes in this order to recognise component fields such as
		/// "WIRevert". getArgFieldPrefix returns the first prefix that matches.
		/// </summary>
		public static readonly System.String[] FIELDPREFIXES = new System.String[]{FIELDPF_WI, FIELDPF_PNA, FIELDPF_MCM, FIELDPF_LID};
		
		public const System.String FIELD_SITE_NAME = "SiteName";
		public const System.String FIELD_COMPONENTS = "Components";
		public const System.String FIELD_REVERT = "Revert";
		public const System.String FIELD_UPDATE = "Update";
		public const System.String FIELD_CONFIG = "Config";
		
		public const System.String FIELD_FARM_NAME = "FarmName";
		
		public const System.String FIELD_XML_SERVICE = "XMLService";
		public const System.String FIELD_XML_SVC_PORT = "XMLSPort";
		public const System.String FIELD_XML_SVC_PROTOCOL = "XMLSProtocol";
		public const System.String FIELD_XML_SVC_SSL_PORT = "XMLSSSLPort";
		public const System.String FIELD_AGE_URL = "AGEWebServiceURL";
		
		public const System.String FIELD_APP_ACCESS_METHODS = "AppAccessMethods";
		
		public const System.String FIELD_FEDERATED = "Federated";
		public const System.String FIELD_ADFS_SERVICE_URL = "ADFSServiceURL";
		public const System.String FIELD_ADFS_RETURN_URL = "ADFSReturnURL";
		public const System.String FIELD_ADFS_COOKIE_PATH = "ADFSCookiePath";
		public const System.String FIELD_ADFS_WEBAGENT_CONFIG = "ADFSWebAgentConfig";
		
		public const System.String FIELD_AUTH_POINT = "AuthenticationPoint";
		
		public const System.String FIELD_AG_AUTH_SVC_URL = "AGAuthServiceURL";
		public const System.String FIELD_AG_PROMPT_PASSWORD = "AGPromptPassword";
		
		public const System.String ALLOW_USER_PASSWORD_CHANGE = "AllowUserPasswordChange";
		
		public const System.String FIELD_UI_BRANDING = "UIBranding";
		
		public const System.String VALUE_YES = "Yes";
		public const System.String VALUE_NO = "No";
		public const System.String VALUE_ON = "On";
		public const System.String VALUE_OFF = "Off";
		
		public const System.String VAL_NEVER = "Never";
		public const System.String VAL_ALWAYS = "Always";
		public const System.String VAL_EXPIRED_ONLY = "Expired-Only";
		
		public const System.String VALUE_HTTP = "HTTP";
		public const System.String VALUE_HTTPS = "HTTPS";
		public const System.String VALUE_SSL = "SSL";
		
		public const System.String VALUE_REMOTE = "Remote";
		public const System.String VALUE_STREAMING = "Streaming";
		
		public const System.String VALUE_AUTH_POINT_WI = "WebInterface";
		public const System.String VALUE_AUTH_POINT_AG = "AccessGateway";
		public const System.String VALUE_AUTH_POINT_ADFS = "ADFS";
		public const System.String VALUE_AUTH_POINT_3RDPARTY = "3rdParty";
		public const System.String VALUE_AUTH_POINT_WEBSERVER = "WebServer";
		
		public const System.String VALUE_AG_SSO_TYPE_BUILTIN = "Builtin";
		public const System.String VALUE_AG_SSO_TYPE_ADFS = "ADFS";
		
		public const System.String VALUE_AG_SSO_ADFS_METHOD_KERBEROS = "KerberosDelegation";
		public const System.String VALUE_AG_SSO_ADFS_METHOD_PASSWORD = "PasswordTransfer";
		
		public const System.String VALUE_APPS = "Applications";
		public const System.String VALUE_DESKTOPS = "Desktops";
		
		[JavaFlags(0)]
		public java.util.Map siteDefMap;
		[JavaFlags(0)]
		public java.util.Map defaultSiteDefMap;
		
		/// <summary>
		/// Falls back to the defaults when the key is absent or mapped to null. For example, with
		/// an empty siteDefMap, get(FIELD_FARM_NAME) returns "Farm1". A key found in neither map
		/// gives null.
		/// </summary>
		public virtual System.Object get(System.String key)
		{
			System.Object val = siteDefMap.get(key);
			if (val == null)
			{
				val = defaultSiteDefMap.get(key);
			}
			return val;
		}
		
		/// <summary>
		/// Converts through ToString, so a ServiceSource or list comes back as its text form. A
		/// null value stays null.
		/// </summary>
		public virtual System.String getString(System.String key)
		{
			System.Object val = get(key);
			
			return (val == null)?null:val.ToString();
		}
		
		public virtual void  put(System.String key, System.Object value)
		{
			siteDefMap.put(key, value);
		}
		
		/// <summary>
		/// Copies only the explicitly set entries, not the defaults. putAll copies references, so
		/// the values themselves are shared with this definition.
		/// </summary>
		public virtual java.util.Map copySiteDefMap()
		{
			java.util.Map map = new java.util.HashMap();
			
			map.putAll(siteDefMap);

			return map;
		}
		
		/// <summary>
		/// Lists only the explicit entries, for example "{SiteName=a, FarmName=b}", in the map's
		/// iteration order.
		/// </summary>
		public  override System.String ToString()
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder();
			buf.Append("{");
			java.util.Iterator keys = siteDefMap.keySet().iterator();
			while (keys.hasNext())
			{
				System.String key = (System.String) keys.next();
				System.Object val = siteDefMap.get(key);
				buf.Append(key + "=" + val);
				if (keys.hasNext())
				{
					buf.Append(", ");
				}
			}
			buf.Append("}");
			return buf.ToString();
		}
		
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new public virtual System.Object MemberwiseClone()
		{
			// base.MemberwiseClone is shallow, so the copy shares both maps with the original.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
