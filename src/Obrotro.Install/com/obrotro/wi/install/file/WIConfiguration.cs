using System;
using java.io;
using java.util;
using com.obrotro.wi.install;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;

namespace com.obrotro.wi.install.file
{
/// <summary>
/// Names and values of the site's configuration settings, with static helpers that edit
/// comma-separated setting values. Each SESSION_FIELD_ name is SESSION_FIELD followed by a setting
/// key, so SESSION_FIELD_PF_FARM is "SessionField.NFuse_Farm". Configuration files are read and
/// written here as UTF8.
/// </summary>
public class WIConfiguration : ConfFile
{


	/// <summary>
	/// Reads no configuration file.
	/// </summary>
	public WIConfiguration()
	{
	}

	/**
	* The WIConfiguration constructor. Creates a WIConfiguration object containing the value and other information specified in the 
	* configuration file at the specified path.
	* @param confFile                     the path to the configuration file to be downloaded by the WIConfiguration object
	* @throws SiteLibException
	* @roseuid 3B7E35A00130
	*/
	public WIConfiguration(String confFile)
	{
		// A null path is rejected before any file access, so callers get IllegalArgumentException
		// rather than an error from the file layer.
		if (confFile == null)
		{
			throw new java.lang.IllegalArgumentException("confFile cannot be null");
		}

		// The file is always read as UTF8. writeConfiguration also writes UTF8, so a file written
		// here reads back with the same encoding.
		readInConfiguration(confFile, "UTF8");
	}

	/**
        * @roseuid 3B7E35A0013F
	 */
	public const String SESSION_FIELD = "SessionField.NFuse_";

	/** The names behind the session fields below. */
	public const String PROP_TEMPLATES_DIR = "TemplatesDir";
	public const String PROP_OBROTRO_SERVER = "ObrotroServer";
	public const String PROP_OBROTRO_SERVERPORT = "ObrotroServerPort";
	public const String PROP_CSG_ADDRESS_TRANS = "CSG_AddressTranslation";
	public const String PROP_CONTENT_TYPE = "ContentType";
	public const String PROP_TICKET_TIME_TO_LIVE = "TicketTimeToLive";

	/** Specifies the session field to be used for retrieving the session information of the the local cache that
	 *  holds the application icons, if it is being stored on local disk.
	 *  @roseuid 3B7E35A0013F
	 */
	public static readonly String SESSION_FIELD_ICON_CACHE;

	/**
	 *  @roseuid 3B7E35A00161
	 */
	public const String PROP_AUTHENTICATION_METHODS = "AuthenticationMethods";
	/**
	 * @roseuid 3B92220E029A
	 */
	public const String PROP_WIAUTHENTICATION_METHODS = "WIAuthenticationMethods";
	/**
	 * @roseuid 3B922210018A
	 */
	public const String PROPVAL_ANON_EXPLICIT = "Anonymous,Explicit";
	/**
	 * @roseuid 3B92221900DC
	 */
	public const String PROPVAL_ANON = "Anonymous";
	/**
	 * @roseuid 3B92221F01DB
	 */
	public const String PROPVAL_CERT_SINGLE_SIGN_ON = "CertificateSingleSignOn";
	/**
	 * @roseuid 3B922225007A
	 */
	public const String PROPVAL_EXPLICIT = "Explicit";
	/**
	 * @roseuid 3B922231023A
	 */
	public const String PROPVAL_GUEST = "Guest";
	/**
	 * @roseuid 3B922237037B
	 */
	public const String PROPVAL_INTEGRATED = "Integrated"; 

	/**
	 * @roseuid 3B92223D012F
	 */
	public const String PROPVAL_SINGLE_SIGN_ON = "SingleSignOn"; 
	
	
	/**
	 * @roseuid 3B92224302C0
	 */
	public const String PROPVAL_FEDERATED = "Federated"; 

	/**
	 * @roseuid 3B9222560256
	 */
	public const String PROPVAL_AGE_WEB_SERVICE_URL = "AGEWebServiceURL"; 
	
	/**
	 * @roseuid 3B92225E005E
	 */
	public const String PROP_ALLOW_GUEST_LOGIN = "AllowGuestLogin"; 

	
	/**
	 * @roseuid 3B92226D0166
	 */
	public const String PROPVAL_ONLY = "Only"; 

	/**
	 * @roseuid 3B922287016D
	 */
	public const String PROPVALPF_FARM_NAME                = "Name:";
	/**
	 * @roseuid 3B9222C501B6
	 */
	public const String PROPVALPF_XML_PORT                 = "XMLPort:";
	/**
	 * @roseuid 3B922339015B
	 */
	public const String PROPVALPF_BYPASS_DURATION          = "BypassDuration:";
	/**
	 * @roseuid 3B92229C00BF
	 */
	public const String PROPVALPF_LOAD_BALANCE             = "LoadBalance:";
	/**
	 * @roseuid 3B922252020A
	 */
	public const String PROPVALPF_TICKET_TTL               = "TicketTimeToLive:";
	/**
	 * @roseuid 3B92227A0079
	 */
	public const String PROPVALPF_AUTH_TICKETS             = "AuthenticationTickets:";

	/**
	 * @roseuid 3B9F22D800E6
	 */
	public const String PROP_REQUEST_PASS_THRU = "RequestPassThru"; 

	/**
	 * @roseuid 3B9F22D800E7
	 */
	public const String PROP_SMARTCARD_TO_MF = "SmartCardToMF"; 

	/**
	 * @roseuid 3B7E35A0016C
	 */
	public const String PROP_VERSION = "Version";

	/**
	 * @roseuid 3B7E35A001C2
	 */
	public const String PROP_SESSION_FIELD_LOCATIONS = "SessionFieldLocations";

	/**
	 * @roseuid 3B7E35A00217
	 */
	public const String PROP_CONFIGURATION_FILE_PATH = "ConfigurationFilePath";

	/**
	 * @roseuid 3B7E35A00294
	 */
	public const String PROP_CONFIGURATION_FILE = "ConfigurationFile";

	/**
	 * @roseuid 3B7E35A00317
	 */
	public const String PROP_CONFIGURATION_FILE_ENCODING = "ConfigurationFileEncoding";

	/**
	 * @roseuid 3B7E35A0039C
	 */
	public const String PROP_STATIC_TEXT_FILE = "StaticStringTextFile";

	/**
	 * @roseuid 3B7E35A00428
	 */
	public const String PROP_STATIC_TEXT_FILE_ENCODING = "StaticStringTextFileEncoding";

	/**
	 * @roseuid 3B7E35A004B8
	 */
	public const String PROP_DTD_DIRECTORY = "DTDDirectory";

	
	/**
	 * Specifies the session field to be used for retrieving the session information of the the local cache that
	 * holds the templates, if it is being stored on local disk.
	 * 
	 * @roseuid 3B7E35A00148
	 */
	public static readonly String SESSION_FIELD_TEMPLATES_DIR = SESSION_FIELD + PROP_TEMPLATES_DIR;

	/** Specifies the session field to be used for retrieving the session information of the Obrotro MetaFrame XP 
	 *  server (for the legacy single farm model) hosting the ICA applications.
	 *  @roseuid 3B7E35A00161
	 */
	public static readonly String SESSION_FIELD_OBROTRO_SERVER = SESSION_FIELD + PROP_OBROTRO_SERVER;

	/** Specifies the session field to be used for retrieving the port number of the Obrotro MetaFrame XP 
	 *  server (for the legacy single farm model) hosting the ICA applications.
	 *  @roseuid 3B7E35A00161
	 */
	public static readonly String SESSION_FIELD_OBROTRO_SERVERPORT = SESSION_FIELD + PROP_OBROTRO_SERVERPORT;

	/** Specifies the session field to be used for retrieving the address (Farm) of the Obrotro Metaframe or
	 *  Terminal Services server hosting the ICA applications.
	 *  @roseuid 3B7E35A00161
	 */
	public static readonly String SESSION_FIELD_PF_FARM = SESSION_FIELD + PROPPF_FARM;


	/** The paramater specifying if the site is to bypass failed servers without attempting to connect to them.
	 *  @roseuid 3B7E35A001CE
	 */
	public const String PROP_SERVER_BYPASS = "BypassFailedServerDuration";

	/** The paramater specifying if the site is to bypass failed STAs without attempting to connect to them.
	 *  @roseuid 3B7E35A00233
	 */
	public const String PROP_STA_BYPASS = "BypassFailedSTADuration";

	/** The paramater specifying if the site is to load balance the file with other Obrotro server(s) or not.
	 *  @roseuid 3B7E35A00291
	 */
	public const String PROP_SERVER_LB = "EnableServerLoadBalancing";

	/**
	 *  @roseuid 3B7E35A00291
	 */
	public const String PROPPF_FARM = "Farm";

	/** The paramater specifying the configuration to be used for connecting to the Obrotro XML Server. It may indicates 
	 *  if SSL should be used, as well as specifies the location of the certificate and trusted authorities to use to 
	 *  authenticate the Obrotro XML server.
	 *  
	 *  @roseuid 3B7E35A002FF
	 */
	public const String PROP_KEYSTORE = "SslKeystore";

	/**
	 * @roseuid 3B7E35A00394
	 */
	public const String PROP_URL_MAPPING = "URLMapping";

	/** Specifies whether SecurID authentication is enabled when using Explicit authentication.  Defaults to FALSE.
	 *  @roseuid 3C0E4D600222
	 */
	public const String PROP_ENABLE_SECURID = "EnableSecurIDWithExplicitAuthentication";

	/**
	 * @roseuid 3C0E4D600226
	 */
	public const String PROP_ADDITIONAL_EXPLICIT_AUTH = "AdditionalExplicitAuthentication";

	/**
	 * @roseuid 3C0E4D6003B2
	 */
	public const String PROPVAL_SECURID = "SecurID";

	/**
	 * @roseuid 3C0E4D600487
	 */
	public const String PROPVAL_SAFEWORD = "SafeWord";

	

	/** Specifies the session field to be used for retrieving the session information of the Obrotro XML server
	 *  to which the site makes calls, for the domain specified in the environment, under the multi farm model.
	 *  @roseuid 3B7E35A00148
	 */
	public static readonly String SESSION_FIELD_CSG_SERVER = SESSION_FIELD + PROP_CSG_SERVER;

	/** Specifies the session field to be used for retrieving the port number of the Obrotro XML xml server
	 *  to which the site makes calls, for the domain specified in the environment, under the multi farm model.
	 *  @roseuid 3B7E35A00161
	 */
	public static readonly String SESSION_FIELD_CSG_SERVERPORT = SESSION_FIELD + PROP_CSG_SERVERPORT;

	/** Specifies the session field to be used for retrieving the session information of the STA or Obrotro XML Server
	 *  to which the site makes calls, for the domain specified in the environment, under the multi farm model.
	 *  @roseuid 3B7E35A00161
	 */
	public static readonly String SESSION_FIELD_PF_CSG_STA_URL = SESSION_FIELD + PROPPF_CSG_STA_URL;


	/** The parameter specifying the Obrotro Server for the multi farm model. This property specifies 
	 *  the Obrotro server to be used by the Web Interface by default.
	 *  @roseuid 3B7E35A00226
	 */
	public const String PROP_CSG_SERVER = "CSG_Server";

	/** The parameter specifying the Obrotro Server Port for the multi farm model. This property specifies 
	 *  the Obrotro server port to be used by the Web Interface by default.
	 *  @roseuid 3B7E35A00291
	 */
	public const String PROP_CSG_SERVERPORT = "CSG_ServerPort";

	/**
	 * @roseuid 3B7E35A002C7
	 */
	public const String PROPPF_CSG_STA_URL = "CSG_STA_URL";

	/** Specifies the session field to be used for retrieving the session information of the Obrotro Gateway Server.
	 *  @roseuid 3B7E35A001CE
	 */
	public static readonly String SESSION_FIELD_CSG_ADDRESS_TRANS = SESSION_FIELD + PROP_CSG_ADDRESS_TRANS;

	/**
	 *  @roseuid 3B7E35A00233
	 */
	public const String PROP_CLIENT_ADDRESS_MAP = "ClientAddressMap";
	/**
	 *  @roseuid 3B7E35A002BE
	 */
	public const String PROPVAL_ALTERNATE = "Alternate";
	/**
	 *  @roseuid 3B7E35A002BE
	 */
	public const String PROPVAL_CSG = "CSG";
	/**
	 *  @roseuid 3B7E35A002BE
	 */
	public const String PROPVAL_SG = "SG";
	/**
	 *  @roseuid 3B7E35A002BE
	 */
	public const String PROPVAL_SGALTERNATE = "SGAlternate";


	/** The parameter specifying the input character set for HTTP requests.
	 *  @roseuid 3B7E35A00314
	 */
	public const String PROP_HTTP_INPUT_ENCODING = "HttpInputEncoding";

	/** The parameter specifying the output character set for HTTP responses.
	 *  @roseuid 3B7E35A00372
	 */
	public const String PROP_HTTP_OUTPUT_ENCODING = "HttpOutputEncoding";

	/** The parameter specifying the character set for the template files.
	 *  @roseuid 3B7E35A003F8
	 */
	public const String PROP_TEMPLATE_FILE_ENCODING = "TemplateFileEncoding";

	/** The parameter specifying the method of embedding ICA applications in an HTML page.
	 *  @roseuid 3B7E35A0047E
	 */
	public const String PROP_EMBED_APPLICATIONS = "EmbedApplications";
	/**
	 * @roseuid 3BC548FB02FD
	 */
	public const String PROP_EMBED_METHOD = "EmbedMethod";

	/**
	 * @roseuid 3BC548FB035D
	 */
	public const String PROPVAL_AUTO = "Auto";

	/**
	 * @roseuid 3BC548FB03BD
	 */
	public const String PROPVAL_JAVA_CLIENT = "JavaClient";

	/** The parameter specifying whether users are allowed to customize the method of embedding ICA applications in an HTML page.
	 *  @roseuid 3B7E35A0047E
	 */
	public const String PROP_ALLOW_CUSTOMIZE_EMBED = "AllowCustomizeEmbedApplications";

	/** The parameter specifying whether users are allowed to customize the Web Interface clients.
	 *  @roseuid 3B7E35A00547
	 */
	public const String PROP_ALLOW_CUSTOMIZE_CLIENTS = "AllowCustomizeClients";

	/** The parameter defining the ActiveX client configuration
	 *  @roseuid 3B7E35A005C0
	 */
	public const String PROP_WEB_CLIENT = "WebClient";

	/** The parameter specifying the type of SOCKS proxy to be used for the specified MetaFrame server farm.
	 *  @roseuid 3B7E35A00644
	 */
	public const String PROP_SOCKS_PROXY = "SOCKSProxy";

	/**
	 * @roseuid 3BC548FB061D
	 */
	public const String PROPVAL_PROXYTYPE_NONE = "None";

	/**
	 * @roseuid 3BC548FB0707
	 */
	public const String PROPVAL_PROXYTYPE_AUTO = "Auto";

	/**
	 * @roseuid 3BC548FB0791
	 */
	public const String PROPVAL_PROXYTYPE_CLIENT = "Client";

	/** The parameter specification the UDP client proxy configuration for the client
	 *  @roseuid 3B7E35A006BE
	 */
	public const String PROP_CLIENT_PROXY = "ClientProxy";

	/**
	 * @roseuid 3BC548FB036D
	 */
	public const String PROPVAL_PROXYTYPE_SOCKS = "SOCKS";

	/**
	 * @roseuid 3BC548FB07E7
	 */
	public const String PROPVAL_PROXYADDRESS_DUMMY = "-";

	/** Ensures the UPN matches the exact domain when using the Native fAuthenticate
	 *  @roseuid 3B7E35A00726
	 */
	public const String PROP_STRICT_UPN_DOMAIN_CHECK = "StrictUPNDomainCheck";

	/** Specifies a domain that will be forced when using the Native fAuthenticate
	 *  @roseuid 3B7E35A00766
	 */
	public const String PROP_FORCE_LOGIN_DOMAIN = "ForceLoginDomain";

	public const String PROP_LOGIN_DOMAINS = "LoginDomains";
	
	/** Specifies whether the domain drop down should be displayed or not
	 *  @roseuid 3B7E35A007D3
	 */
	public const String PROP_DOMAIN_SELECTION = "DomainSelection";

	/** Specifies whether an explicit login should be restricted to the domain list
	 *  @roseuid 3B7E35A00840
	 */
	public const String PROP_RESTRICT_DOMAINS = "RestrictDomains";

	/**
	 * @roseuid 3B922244005E
	 */
	public const String PROP_HIDE_DOMAIN_FIELD = "HideDomainField";

	/** Specifies the Java applet client packages
	 *  @roseuid 3B7E35A008C2
	 */
	public const String PROP_JAVA_CLIENT_PACKAGES = "JavaClientPackages";

	/**
	 * @roseuid 3BC548FB0861
	 */
	public const String PROPVAL_THINWIRE1 = "thinwire1";
	
	/**
	 * Specifies the session field to be used for retrieving the session information of the Content-type
	 * reported by Web servers, if it is not reported correctly in HTTP headers
	 * 
	 * @roseuid 3B7E35A00148
	 */
	public static readonly String SESSION_FIELD_CONTENT_TYPE = SESSION_FIELD + PROP_CONTENT_TYPE;
	
	/** Specifies the session field to be used for retrieving the preference for restricted application attributes in sessions
	 *  @roseuid 3B7E35A00161
	 */
	public const String PROP_UNRESTRICTED_SESSION_FIELDS = "UnrestrictedSessionFields";

	/**
	 * Specifies the session field to be used for retrieving the attribute that affects how long a one-time token or
	 * password is valid for
	 * @roseuid 3B7E35A00586
	 */
	public static readonly String SESSION_FIELD_TICKET_TTL = SESSION_FIELD + PROP_TICKET_TIME_TO_LIVE;

	/**
	 * @roseuid 3B7E35A00677
	 */
	public const String PROP_DISABLE_PNA_STRICT_LAUNCH_CHECK = "DisablePNAgentStrictLaunchCheck";

	/**
	 * @roseuid 3B7E35A006EA
	 */
	public const String PROP_DISABLE_STRICT_LAUNCH_CHECK = "DisableStrictLaunchCheck";

	/**
	 * @roseuid 3B7E35A00727
	 */
	public const String PROP_DISABLE_PNA_LOCAL_CONFIG_CHECK = "DisablePNAgentLocalConfigCheck";

	/**
	 * @roseuid 3B7E35A00766
	 */
	public const String PROP_PNA_MAX_REQUEST_BYTES = "PNAgentMaxRequestBytes";

	/** Specifies the methods by which applications may be accessed from the user interface
	 *  @roseuid 3B9F22D8018E
	 */
	public const String PROP_APP_ACCESS_METHODS = "ApplicationAccessMethods";

	/** Specifies the default method by which applications may be accessed
	 *  @roseuid 3B9F22D8018F
	 */
	public const String PROP_DEFAULT_APP_ACCESS_METHOD = "DefaultApplicationAccessMethod";

	/**
	 * @roseuid 3B9F22D8018F
	 */
	public const String PROPVAL_ACCESS_METHOD_REMOTE = "Remote";

	/** Specifies the default locale for the welcome message
            @roseuid 3BB9BB80001E */
	public const String PROP_DEFAULT_WELCOME_LOCALE = "DefaultWelcomeMessageLocale";

	/**  
	 * @roseuid 3BB9BB80001E */
	public const String PROP_DEFAULT_FOOTER_LOCALE = "FooterTextDefaultLocale";

	/**  
	 *  @roseuid 3BB9BB80001E */
	public const String PROP_DEFAULT_CUSTOM_TEXT_LOCALE = "DefaultCustomTextLocale";


	/**
	 * @roseuid 3B92221B00E4
	 */
	public const String PROP_WIN32_CLIENT = "Win32Client";

	/**
	 * @roseuid 3B92221C0154
	 */
	public const String PROP_WIN16_CLIENT = "Win16Client";

	/**
	 * @roseuid 3B9222A0028E
	 */
	public const String PROP_SOLARIS_UNIX_CLIENT = "SolarisUnixClient";

	/**
	 * @roseuid 3B9222A10016
	 */
	public const String PROP_LINUX_CLIENT = "LinuxClient";

	/**
	 * @roseuid 3B9222A101C4
	 */
	public const String PROP_TRU64_CLIENT = "Tru64Client";

	/**
	 * @roseuid 3B9222A200C7
	 */
	public const String PROP_SCO_UNIX_CLIENT = "ScoUnixClient";

	/**
	 * @roseuid 3B9222A20229
	 */
	public const String PROP_IBM_AIX_CLIENT = "IbmAixClient";

	/**
	 * @roseuid 3B9222A2027B
	 */
	public const String PROP_HPUX_UNIX_CLIENT = "HpUxUnixClient";

	/**
	 * @roseuid 3B9222A303D7
	 */
	public const String PROP_SGI_UNIX_CLIENT = "SgiUnixClient";

	/**
	 * @roseuid 3B9222A3047F
	 */
	public const String PROP_MAC_CLIENT = "MacClient";

	/**
	 * @roseuid 3B9222A40152
	 */
	public const String PROP_OTHER_CLIENT = "OtherClient";

	/**
	 * @roseuid 3B9222A501E1
	 */
	public const String PROP_CLIENT_ICA_WIN32 = "ClientIcaWin32";

	/**
	 * @roseuid 3B9222A70212
	 */
	public const String PROP_CLIENT_STREAMING_WIN32 = "ClientStreamingWin32";

	/**
	 * @roseuid 3B9222A7026B
	 */
	public const String PROP_CLIENT_ICA_SOLARIS_SPARC = "ClientIcaSolarisSparc";

	/**
	 * @roseuid 3B9222A90087
	 */
	public const String PROP_CLIENT_ICA_LinuxX86 = "ClientIcaLinuxX86";

	/**
	 * @roseuid 3B9222A900DF
	 */
	public const String PROP_CLIENT_ICA_IbmAix = "ClientIcaIbmAix";

	/**
	 * @roseuid 3B9222A900E1
	 */
	public const String PROP_CLIENT_ICA_HpUxUnix = "ClientIcaHpUxUnix";

	/**
	 * @roseuid 3B9222AA011B
	 */
	public const String PROP_CLIENT_ICA_Mac = "ClientIcaMac";

	/**
	 * @roseuid 3B79B3EE00C2
	 */
	public const String KEY_URL = "Url";

	/**
	 * @roseuid 3B79B3EE01B3
	 */
	public const String KEY_VERSION = "Version";

	/**
	 * @roseuid 3B79B3EE025D
	 */
	public const String KEY_CLASSID = "ClassID";

	/**
	 * @roseuid 3B7D95F20023
	 */
	public const String KEY_DESCRIPTION = "Description";

	/** @roseuid 3B7D9E4500E7
	 */
	public const String PROP_OverrideClientInstallCaption = "OverrideClientInstallCaption";

	/**
	 * @roseuid 3B7D9E450109
	 */
	public const String PROP_DefaultClient = "DefaultClient";

	/**
	 * @roseuid 3B7F660B03E9
	 */
	public const String PROP_IcaWebClientClassID = "IcaWebClientClassID";

	/**
	 * @roseuid 3B7F660B0409
	 */
	public const String PROP_IcaClientVersion = "ICAClientVersion";

	/**
	 * @roseuid 3B7F660B0443
	 */
	public const String PROP_RADEClientClassID = "RADEClientClassID";

	/**
	 * @roseuid 3B7F660B0769
	 */
	public const String PROP_RADEClientVersion = "RADEClientVersion";

	/**
	 * @roseuid 3B79B3EE0016
	 */
	public const String PROP_ICA_WEB_CLIENT = "IcaWebClient";

	/**
	 * @roseuid 3B79B3EE0061
	 */
	public const String PROP_ICA_WEB_CLIENT_VERSION = "IcaWebClientVersion";

	/**
	 * @roseuid 3B79B3EE0092
	 */
	public const String PROP_AUTO_DEPLOY_WEB_CLIENT = "AutoDeployWebClient";

	/**
	 * @roseuid 3B79B3EE00DE
	 */
	public const String PROP_AUTO_DEPLOY_WEB_CLIENT_PACKAGE = "AutoDeployWebClientPackage";

	/**
	 * @roseuid 3B79B3EE010F
	 */
	public const String PROP_AUTO_FALLBACK_TO_JAVA_CLIENT = "AutoFallbackToJavaClient";

	/**
	 * @roseuid 3B79B3EE0029
	 */
	public const String PROP_LAUNCH_METHOD = "LaunchMethod";

	/**
	 * @roseuid 3B79B3EE007A
	 */
	public const String PROP_OVERRIDE_CLIENT_INSTALL_CAPTION = "OverrideClientInstallCaption";

	/**
	 * @roseuid 3B79B3EE00AC
	 */
	public const String PROP_DEFAULT_CLIENT = "DefaultClient";

	/**
	 * @roseuid 3C4AB2F400C2
	 */
	public const String PROP_AUTHPOINT = "AuthenticationPoint";

	/**
	 * @roseuid 3B922209029A
	 */
	public const String PROP_AG_SSO_TYPE = "AGSSOType";
	
	/**
	 * @roseuid 3B922212026E
	 */
	public const String PROP_AG_SSO_ADFS_METHOD = "AGSSOADFSMethod";


	/**
	 * @roseuid 3C4AB2F400C3
	 */
	public const String PROPVAL_AUTH_POINT_WI = "WebInterface";

	/**
	 * @roseuid 3C4AB2F400C4
	 */
	public const String PROPVAL_AUTH_POINT_ADFS = "ADFS";
	
	/**
	 * @roseuid 3C4AB2F401B4
	 */
	public const String PROPVAL_AUTH_POINT_AG = "AccessGateway";

	/**
	 * @roseuid 3C4AB2F403C9
	 */
	public const String PROPVAL_AUTH_POINT_3RDPARTY = "3rdParty";

	/**
	 * @roseuid 3C9730F801E5
	 */
	public const String PROPVAL_AUTH_POINT_WEBSERVER = "WebServer";

	/**
	 * @roseuid 3B9193BD031C
	 */
	public const String PROPVAL_AG_SSO_TYPE_BUILTIN = "BuiltIn";

	/**
	 * @roseuid 3B9193BD0399
	 */
	public const String PROPVAL_AG_SSO_TYPE_ADFS = "ADFS";

	/**
	 * @roseuid 3B9193BD0413
	 */
	public const String PROPVAL_AG_SSO_ADFS_METHOD_KERBEROS = "KerberosDelegation";

	/**
	 * @roseuid 3B9193BD04E8
	 */
	public const String PROPVAL_AG_SSO_ADFS_METHOD_PASSWORD = "PasswordTransfer";

	/**
	 * @roseuid 3C4AB2F40302
	 */
	public const String PROPVAL_AGE_PASSTHROUGH = "AGEPassthrough";

	
	/**
	 * @roseuid 3C3FA20D025D
	 */
	public const String PROP_ALLOW_CUSTOMIZE_APP_COLUMNS = "AllowCustomizeAppColumns";

	/**
	 * @roseuid 3C3FA20D0263
	 */
	public const String PROP_APP_COLUMNS = "AppColumns";

	/**
	 * @roseuid 3CA52BC401E2
	 */
	public const String PROP_DISPLAY_FOOTER = "DisplayFooter";

	/**
	 * @roseuid 3CA52BC402BC
	 */
	public const String PROP_DISPLAY_MAIN_BOX_TITLE_BAR_BG_IMAGE = "DisplayMainBoxTitleBarBgImage";

	/**
	 * @roseuid 3CA52BC40319
	 */
	public const String PROP_DISPLAY_SITE_LOGO = "DisplaySiteLogo";

	/**
	 * @roseuid 3CA52BC4012E
	 */
	public const String PROP_MAIN_BOX_TITLE_BAR_BG_COLOR = "MainBoxTitleBarBgColor";

	/**
	 * @roseuid 3CA52BC400A1
	 */
	public const String PROP_MAIN_BOX_TITLE_BAR_BG_IMAGE = "MainBoxTitleBarBgImage";

	/**
	 * @roseuid 3CA52BC40201
	 */
	public const String PROP_MAIN_BOX_TITLE_FONT_COLOR = "MainBoxTitleFontColor";

	/**
	 * @roseuid 3CA52BC40064
	 */
	public const String PROP_MESSAGE_HEADING_BG_COLOR = "MessageHeadingBgColor";

	/**
	 * @roseuid 3CA52BC4037F
	 */
	public const String PROP_MESSAGE_HEADING_FONT_COLOR = "MessageHeadingFontColor";

	/**
	 * @roseuid 3CA52BC403B2
	 */
	public const String PROP_COMPANY_LOGO = "CompanyLogo";

	/**
	 * @roseuid 3CA52BC403BF
	 */
	public const String PROP_COMPANY_HOME_PAGE = "CompanyHomePage";

	/**
	 * @roseuid 3CF7C6A60102
	 */
	public const String PROP_BRANDING_COLOR = "BrandingColor";

	/**
	 * @roseuid 3CF7C6A603AD
	 */
	public const String PROP_HEADING_HOME_PAGE = "HeadingHomePage";

	/**
	 * @roseuid 3CF7C6A60441
	 */
	public const String PROP_BRANDING_IMAGE = "BrandingImage";

	/**
	 * @roseuid 3CF7C6A604F9
	 */
	public const String PROP_COMPACT_HEADING_IMAGE = "CompactHeaderImage";


	/**
	 * @roseuid 3CF7C6A60756
	 */
	public const String PROP_RDP_WEB_CLIENT = "RdpWebClient";

	/**
	 * @roseuid 3CF7C6A60782
	 */
	public const String PROP_RDP_WEB_CLIENT_VERSION = "RdpWebClientVersion";


	/**
	 * @roseuid 3CF7C6A607B1
	 */
	public const String PROP_RDP_WEB_CLIENT_CLASS_ID = "RdpWebClientClassID";

	/**
	 * @roseuid 3C7949CD0168
	 */
	public const String PROP_ICA_WEB_CLIENT_CLASS_ID = "IcaWebClientClassID";


	/**
	 * @roseuid 3CF7C6A60839
	 */
	public const String PROP_ALLOW_CUSTOMIZE_APPLICATION_ACCESS_METHOD = "AllowCustomizeApplicationAccessMethod";

	/**
	 * @roseuid 3CF7C6A60885
	 */
	public const String PROP_DEFAULT_APPLICATION_ACCESS_METHOD = "DefaultApplicationAccessMethod";


	/**
	 * @roseuid 3C4AB3B402A2
	 */
	public const String PROP_ENABLE_CLIENT_DETECTION_FOR_AG = "EnableClientDetectionForAG";


	/**
	 * @roseuid 3CF7C6A6090D
	 */
	public const String PROP_JAVA_CLIENT_ROOT_CERTIFICATE = "JavaClientRootCertificate";
	

	/**
	 * @roseuid 3CF7C6A60902
	 */
	public const String PROP_JAVA_FALLBACK_MODE = "JavaFallbackMode";
	/**
	 * @roseuid 3CF7C6A60902
	 */
	public const String PROPVAL_FALLBACK_MODE_AUTO = "Auto";
	

	/**
	 * @roseuid 3CF7C6A6093A
	 */
	public const String PROP_LAUNCH_CLIENTS = "LaunchClients";


	/**
	 * @roseuid 3CF7C6A60967
	 */
	public const String PROPVAL_ICA_LOCAL = "Ica-Local";

	/**
	 * @roseuid 3CF7C6A60987
	 */
	public const String PROPVAL_ICA_EMBEDDED = "Ica-Embedded";

	/**
	 * @roseuid 3CF7C6A60987
	 */
	public const String PROPVAL_JAVA = "Ica-Java";

	
	
	
	
	
	
	
	/** Checks if the value string contains the value specified
	 * 
	 * @param value  The property value to search
	 * @param subval The string to search for
	 * 
	 * @roseuid 3BFE217401EA
	 */
	public static bool containsSubval(String value, String subval)
	{
		// Compares each whole comma-separated part with subval, ignoring case. Parts are not
		// trimmed, so "Anonymous, Explicit" does not contain "Explicit", because its second part
		// is " Explicit". Example: containsSubval("Anonymous,Explicit", "explicit") is true.
		// containsSubval("Anonymous,Explicit", "Explicit,Guest") is false, since a subval holding
		// a comma never equals a single part.
		StringTokenizer st = new StringTokenizer(value, ",");
		while(st.hasMoreTokens())
		{
			String next = st.nextToken();
			
			// Match the service
			if(next.Equals(subval, StringComparison.OrdinalIgnoreCase))
			{
				// Returns at the first match; later duplicates are not looked at.
				return true;
			}
		}

		// An empty value, or one made only of commas, has no parts and gives false.
		return false;
	}

	/** Appends a subvalue to the value string
	 * 
	 * @param value  The property value to append to
	 * @param subval The new subvalue
	 * 
	 * @roseuid 3BFE217401EA
	 */
	public static String addSubval(String value, String subval)
	{
		// A null or empty value yields subval alone, so no leading comma is produced. No duplicate
		// check is made; call containsSubval first to keep parts unique. Example:
		// addSubval("Anonymous", "Explicit") gives "Anonymous,Explicit", and addSubval("",
		// "Explicit") gives "Explicit".
		if(String.IsNullOrEmpty(value))
			return subval;

		return value + "," + subval;
	}

	/** Replaces a string in the string provided
	 * 
	 * @param value  The property value to replace
	 * @param subval The subval to be replaced
	 * 
	 * @roseuid 3BFE7B5500ED
	 */
	 public static String replaceSubval(String value, String oldSubval, String newSubval)
	 {
		// Rebuilds the value part by part. Empty parts are dropped because StringTokenizer skips
		// adjacent and trailing commas. Example: replaceSubval("Guest,,explicit,", "Explicit",
		// "Integrated") gives "Guest,Integrated".
		StringTokenizer st = new StringTokenizer(value, ",");
		java.lang.StringBuffer    sb = new java.lang.StringBuffer();
		
		while(st.hasMoreTokens())
		{
			String next = st.nextToken();

			// Match the service
			if(next.Equals(oldSubval, StringComparison.OrdinalIgnoreCase))
			{
				// Every matching part is replaced, not just the first. An empty newSubval leaves
				// an empty part: "a,b,c" with "b" replaced by "" gives "a,,c".
				sb.append(newSubval);
			}
			else
			{
				sb.append(next);
			}

			// A comma follows a part only when another part comes after it, so the result never
			// ends in a separator.
			if(st.hasMoreTokens())
				sb.append(",");
		}

		return sb.ToString();
	}

	/** Removes a string in the string provided
	 * 
	 * @param value  The property value to replace
	 * @param subval The subval to be replaced
	 * 
	 * @roseuid 3BFE7B5500ED
	 */
	 public static String removeSubval(String value, String oldSubval)
	 {
		// Drops every part equal to oldSubval, ignoring case, and keeps the rest in their order.
		// Removing the only part gives an empty string. Example:
		// removeSubval("Explicit,Anonymous,EXPLICIT", "explicit") gives "Anonymous".
		StringTokenizer st = new StringTokenizer(value, ",");
		java.lang.StringBuffer    sb = new java.lang.StringBuffer();
		
		while(st.hasMoreTokens())
		{
			String next = st.nextToken();

			// Match the service
			if(!next.Equals(oldSubval, StringComparison.OrdinalIgnoreCase))
			{
				// Keep a seperator between vals
				if(sb.length() > 0)
					sb.append(",");

				// Each kept part is appended unchanged, with its original case and any spaces.
				sb.append(next);
			}
		}

		return sb.ToString();
	 }

	 
	/**
	* Return an array of all the subvalues of the specified string value
	* @param value the value to be subdivided, using a comma for the separator.
	* @return a String array containing the subvalues
	*/
	public static String[] getSubVals(String value) 
	{
		// Same as getSubVals(value, ","): null gives null, and an empty value gives a zero-length
		// array.
		return getSubVals(value, ",");
	}

	/**
	 * Return an array of all the subvalues of the specified string value, given a specified separator.
	 * @param value the value to be subdivided
	 * @param separator the String to use as a token separator
	 * @return a String array containing the subvalues
	 */
	 public static String[] getSubVals(String value, String separator) 
	 {
		 // A null value returns null, not an empty array, so callers must check for null before
		 // reading Length.
		 String[]    subvals = null;
		
		if(value != null)
		{
			// The separator is a set of delimiter characters, not a literal string, so ", " splits
			// on either a comma or a space. Empty parts are skipped: "a,,b" gives {"a", "b"} and
			// ",,," gives a zero-length array.
			StringTokenizer st = new StringTokenizer(value, separator);
			int             i;
			
			int num = st.countTokens();
			
			// if no tokens, return 0-element array
			subvals = new String[num];
			
			// Slots are filled in tokenizer order, so the array keeps the order of the parts in
			// the value.
			for (i = 0; i < subvals.Length; i++) 
			{

				if(st.hasMoreTokens())
					subvals[i] = st.nextToken();
			}
		}

		return subvals;
	 }
	
	/**
	 * Writes a configuration file that represents the configuration stored in this object. The struture of the 
	 * configuration file is specified by the default configuration file that this object was created with. The
	 * defaultConfPath parameter must point to this file.
	 * @param defaultConfPath the path in which the default configuration file is
	 * @param confPath the path in which the be configuration file is to be written to
	 * @throws NTSiteLibException on error
	 * @roseuid 3B7E35A0004B
	 */
	 public virtual void writeConfiguration(String defaultConfPath, String confPath) 
	 {
		 // Writes confPath in UTF8. First come the lines of the default file that start with '#'
		 // or have no '='. Then an empty line follows, and then the settings held by this object,
		 // through base.writeConfiguration. Setting lines of the default file are dropped, so only
		 // the values held here are written.
		 Logger.getLogger().log(java.lang.Class.FromType(typeof(WIConfiguration)), "Writing configuration to " + confPath, MessageSeverity.INFO);
		 BufferedReader    br  = null;
		 OutputStreamWriter osw = null;
		 try
		 {
			 // The output file is opened, and so emptied, before the default file is opened.
			 // defaultConfPath and confPath must therefore differ, or the default file is wiped
			 // before it is read. A missing default file also leaves confPath empty.
			 osw = StreamRWFactory.getOutputStreamWriter(new FileOutputStream(confPath), "UTF8");
			 // PrintWriter does not throw on write errors; it records them, and checkError below
			 // is where they surface. Auto-flush is on, so each println is pushed through to osw.
			 PrintWriter pw = new PrintWriter(osw, true);

			 br = new BufferedReader(StreamRWFactory.getInputStreamReader(new FileInputStream(defaultConfPath), "UTF8"));

			 // Print out every line of the default conf file that is a comment
			 // or has no '=' in it.
			 
			 while(br.ready())
			 {
				 // readLine strips the line terminator and println adds the platform line
				 // separator, so the output's line endings follow the machine running the
				 // installer.
				 String nextLine = br.readLine();

			     // A '#' line is kept even when it contains '=', so commented-out settings stay as
			     // comments. Only a '#' in the first column counts; an indented comment holding
			     // '=' is dropped as a setting.
			     if(nextLine.StartsWith("#", StringComparison.Ordinal) ||
				    nextLine.IndexOf('=') == -1)
				 {
					 pw.println(nextLine);
				 }

			 }

			 // Separates the copied header text from the settings.
			 pw.println();
			 base.writeConfiguration(pw);
			 // checkError flushes and reports any write error the PrintWriter recorded. Turning it
			 // into an IOException sends it through the same wrapping as open and read failures.
			 if (pw.checkError())
			 {
				 throw new IOException("Error writing configuration file");
			 }
		 }
		 catch(IOException ioEx)
		 {
			 // Every I/O failure, including a missing file, surfaces as NTSiteLibException with
			 // CONF_UPGRADE_FAILED. Only the original message is passed on.
			 throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.CONF_UPGRADE_FAILED, ioEx.getMessage());
		 }
		 finally
		 {
			 // Close failures are ignored, so they cannot replace an exception already thrown from
			 // the try block.
			 if (br != null) 
			 {
				 try
				 {
					br.close();
				 } catch (IOException)
				 {
					// ignore failure on close.
				 }
			 }
			 // pw is never closed itself; it writes only through osw, which is closed here.
			 if (osw != null) 
			 {
				 try
				 {
					osw.close();
				 } catch (IOException)
				 {
					// ignore failure on close.
				 }
			 }
		 }
	 }
}
}
