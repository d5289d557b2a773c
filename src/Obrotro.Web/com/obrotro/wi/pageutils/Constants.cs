using System;
using com.ms.vjsharp;
using com.obrotro.wing.config;
using com.obrotro.wi;
using System.Web;
using com.obrotro.wing.util;
namespace com.obrotro.wi.pageutils
{
/// <summary>  Contains almost all of the constants used in the WI code base.</summary>
public class Constants
{
    /// <summary>
    /// The class holds only static members, so this constructor is not needed to read any of them.
    /// The J# members at the end do act on an instance.
    /// </summary>
    public Constants()
    {
    }
    /// <summary>
    /// Unlike the const fields, the static readonly fields are read at run time. Const values are
    /// copied into every calling assembly when it is compiled, so changing a const means rebuilding
    /// those callers. Changing a static readonly value does not.
    /// </summary>
    public static readonly string PAGE_EXTENSION = ".aspx";
    /// <summary> Private folder. Used when user selects to hide one or more
    /// resources on the hidden resources list.  It is a variable
    /// that reads the value from the webclient.conf file.
    /// defaults to "_Private"
    /// </summary>
    public static readonly string PRIVATE_FOLDER_PATH;
    /// <summary>  This constant is used to index the default.ICA file from
    /// a hashtable loaded with the ica files.
    /// 
    /// </summary>
    /// <seealso cref="AppLaunchInfo">
    /// </seealso>
    //ica files:
    public const System.String ICA_FILE_DEFAULT = "default.ica";
    /// <summary>
    /// The four bandwidth ICA file names sit beside ICA_FILE_DEFAULT as lookup keys. A renamed file
    /// must be renamed here too, or its lookup by name will no longer match.
    /// </summary>
    public const System.String ICA_FILE_BANDWIDTH_HIGH = "bandwidth_high.ica";
    public const System.String ICA_FILE_BANDWIDTH_MEDIUM_HIGH = "bandwidth_medium_high.ica";
    public const System.String ICA_FILE_BANDWIDTH_MEDIUM = "bandwidth_medium.ica";
    public const System.String ICA_FILE_BANDWIDTH_LOW = "bandwidth_low.ica";
    /// <summary>
    /// MIN_HRES and MIN_VRES are the smallest custom window width and height accepted, in pixels.
    /// </summary>
    public const int MIN_HRES = 10;
    public const int MIN_VRES = 10;
    /// <summary>
    /// MIN_PERCENT and MAX_PERCENT bound the screen-percent window size. Ten means a tenth of the
    /// screen and 100 means the full screen.
    /// </summary>
    public const int MIN_PERCENT = 10;
    public const int MAX_PERCENT = 100;
    /// <summary>
    /// The wrapper width runs from 780 to 1000. For example, an inner width of 960 plus
    /// WRAPPER_BORDER_WIDTH of 40 gives 1000, the top of the range.
    /// </summary>
    public const int MIN_WRAPPER_WIDTH = 780;
    public const int MAX_WRAPPER_WIDTH = 1000;
    /// <summary> Border width for the wrapper.html page. The wrapper page displays
    /// the JICA Launcher and the WI session in an iframe.
    /// 
    /// </summary>
    public const int WRAPPER_BORDER_WIDTH = 40;
    /// <summary> Border width for the Content Editor's window.
    /// 
    /// </summary>
    public const int CE_WINDOW_BORDER_WIDTH = 20;
    /// <summary> IMPORTANT: The SV_FRAME_SUFFIX and the ID_FRAME_* variables are used
    /// by client side javascript in constants.js as well. Whenever, the values of ID_FRAME_*
    /// are modified, the change needs to be made in constants.js as well to
    /// make sure that client side code works fine.
    /// </summary>
    public const System.String SV_FRAME_SUFFIX = "FrameSuffix";
    /// <summary>
    /// These ids are repeated in client-side script, as the comment above says. Renaming one here
    /// alone breaks frame lookups in the browser.
    /// </summary>
    public const System.String ID_FRAME_MAIN = "ObrotroMainFrame";
    public const System.String ID_FRAME_TIMEOUT = "timeoutFrame";
    public const System.String ID_FRAME_RECONNECT = "reconnectFrame";
    public const System.String ID_FRAME_LAUNCH = "launchFrame";
    public const System.String ID_FRAME_RETRY_POPULATOR = "retryPopulatorFrame";
    /// <summary>
    /// This div id appears to belong with the frame ids above. Keep it matched wherever client
    /// script looks it up.
    /// </summary>
    public const System.String ID_DIV_LAUNCH = "launchDiv";
    /* ----------------------- Pages ------------------------- */
    /// <summary>  These constants are used wherever a jsp page link is referenced.
    /// 
    /// </summary>
    public static readonly string PAGE_LOGIN = "login" + PAGE_EXTENSION;
    /// <summary>
    /// Page addresses that are static readonly get their values at run time. The const pages below
    /// are fixed relative paths or bare file names.
    /// </summary>
    public static readonly string PAGE_LOGIN_SETTINGS;
    public static readonly string PAGE_LOGOUT = "logout" + PAGE_EXTENSION;
    public static readonly string PAGE_LOGGEDOUT = "loggedout" + PAGE_EXTENSION;
    public static readonly string PAGE_APPLIST = "default" + PAGE_EXTENSION;
    public static readonly string PAGE_LAUNCH = "launch" + PAGE_EXTENSION;
    public static readonly string PAGE_STREAMING_LAUNCH = "radeLaunch" + PAGE_EXTENSION;
    public static readonly string PAGE_PREFERENCES = "preferences" + PAGE_EXTENSION;
    public static readonly string PAGE_DISPLAY_SETTINGS = "displaySettings" + PAGE_EXTENSION;
    public static readonly string PAGE_SESSION_SETTINGS = "sessionSettings" + PAGE_EXTENSION;
    public static readonly string PAGE_CONNECTION_SETTINGS = "connectionSettings" + PAGE_EXTENSION;
    public static readonly string PAGE_WSC_SETTINGS;
    public static readonly string PAGE_ACCOUNT_SETTINGS = "accountSettings" + PAGE_EXTENSION;
    public static readonly string PAGE_CHANGE_PASSWD = "changepassword" + PAGE_EXTENSION;
    public static readonly string PAGE_PASSWORD_EXPIRY_WARN = "passwordExpiryWarn" + PAGE_EXTENSION;
    public static readonly string PAGE_APPEMBED = "appembed" + PAGE_EXTENSION;
    public static readonly string PAGE_DISCONNECT;
    public static readonly string PAGE_RECONNECT = "reconnect" + PAGE_EXTENSION;
    public static readonly string PAGE_RECONNECT_UI = "reconnectUI" + PAGE_EXTENSION;
    public static readonly string PAGE_CHALLENGE = "challenge" + PAGE_EXTENSION;
    public static readonly string PAGE_CERTIFICATE;
    public static readonly string PAGE_CERTIFICATE_ERROR;
    public static readonly string PAGE_PRE_CERTIFICATE;
    public static readonly string PAGE_CHANGE_PIN_WARNING = "change_pin_warning" + PAGE_EXTENSION;
    public static readonly string PAGE_CHANGE_PIN_SYSTEM = "change_pin_system" + PAGE_EXTENSION;
    public static readonly string PAGE_CHANGE_PIN_USER = "change_pin_user" + PAGE_EXTENSION;
    public static readonly string PAGE_CHANGE_PIN_EITHER = "change_pin_either" + PAGE_EXTENSION;
    public static readonly string PAGE_NEXT_TOKENCODE = "next_tokencode" + PAGE_EXTENSION;
    public static readonly string PAGE_ICON = "icon" + PAGE_EXTENSION;
    public static readonly string PAGE_HELP;
    public static readonly string PAGE_NOCOOKIES;
    /// <summary>
    /// This and the other "../html/" paths are relative to the requesting page. They resolve
    /// correctly only from pages one folder deep.
    /// </summary>
    public const System.String PAGE_DUMMY = "../html/dummy.html";
    public const System.String PAGE_TIMEOUT_TRIGGER = "../html/timeoutTrigger.html";
    public static readonly string PAGE_DIRECT_LAUNCH = "directLaunch" + PAGE_EXTENSION;
    public static readonly string PAGE_LAUNCHER = "launcher" + PAGE_EXTENSION;
    public static readonly string PAGE_ACCOUNT_SS_ENTRY;
    public static readonly string PAGE_ACCOUNT_SS_USER = "account_ss_user" + PAGE_EXTENSION;
    public static readonly string PAGE_ACCOUNT_SS_QBA;
    public static readonly string PAGE_ACCOUNT_SS_UNLOCK = "account_ss_unlock" + PAGE_EXTENSION;
    public static readonly string PAGE_ACCOUNT_SS_RESET;
    public static readonly string PAGE_APP_EMBED_RDP_JAVASCRIPT;
    public static readonly string PAGE_APP_EMBED_ACTIVEX_JAVASCRIPT;
    public static readonly string PAGE_APP_EMBED_JICA_JAVASCRIPT;
    public static readonly string PAGE_EXPLICIT;
    public static readonly string PAGE_MESSAGES;
    public static readonly string PAGE_VIEW_STYLE_SETTINGS = "viewStyleSettings" + PAGE_EXTENSION;
    public static readonly string PAGE_CHANGE_MODE;
    public static readonly string PAGE_PRE_LOGIN_MESSAGE = "preLoginMessage" + PAGE_EXTENSION;
    public static readonly string PAGE_SILENT_DETECTION = "silentDetection" + PAGE_EXTENSION;
    public static readonly string PAGE_STYLE = "style" + PAGE_EXTENSION;
    public static readonly string PAGE_JAVASCRIPT = "javascript" + PAGE_EXTENSION;
    public static readonly string PAGE_DELAY_LAUNCH_TIMER = "delayLaunchTimer" + PAGE_EXTENSION;
    public static readonly string PAGE_RETRY_POPULATOR = "retryPopulator" + PAGE_EXTENSION;
    public static readonly string PAGE_RETRY = "retry" + PAGE_EXTENSION;
    /// <summary>
    /// Static error page. It is a const, so it can still be used when run-time page setup is not
    /// available.
    /// </summary>
    public const System.String PAGE_SERVER_ERROR = "../html/serverError.html";
    public static readonly string PAGE_RESTART_DESKTOP = "restartDesktop" + PAGE_EXTENSION;
    public static readonly string PAGE_CONFIRM_RESTART_DESKTOP = "confirmRestartDesktop" + PAGE_EXTENSION;
    public static readonly string PAGE_AGE_LOGOUT = "agelogout" + PAGE_EXTENSION;
    public static readonly string PAGE_WIZARD_MASTER;
    public static readonly string PAGE_WIZARD_START;
    public static readonly string PAGE_WIZARD_OUTPUT = "clientDetectionOutputs" + PAGE_EXTENSION;
    public static readonly string PAGE_WIZARD_PRE_INPUT = "clientDetectionInputs" + PAGE_EXTENSION;
    /// <summary>
    /// A bare file name with no folder prefix, so it resolves against the current page's own
    /// folder.
    /// </summary>
    public const System.String PAGE_PASSWORD_CHALLENGE = "password_challenge.aspx";
    /* ------------------ Query String Parameters ---------------------*/
    /// <summary>  Query String entries</summary>
    public const System.String QSTR_PAGE_ACCESS_ONLY = "PageAccessOnly";
    /// <summary>
    /// Message key, type and args travel together in one query string so a target page can rebuild
    /// a localized message.
    /// </summary>
    public const System.String QSTR_MSG_KEY = "CTX_MessageKey";
    public const System.String QSTR_MSG_TYPE = "CTX_MessageType";
    public const System.String QSTR_MSG_ARGS = "CTX_MessageArgs";
    public const System.String QSTR_LOG_EVENT_ID = "CTX_LogEventID";
    public const System.String QSTR_CURRENT_FOLDER = "CTX_CurrentFolder";
    public const System.String QSTR_REFRESH = "CTX_Refresh";
    public const System.String QSTR_TITLE = "Title";
    public const System.String QSTR_LOGINID = "CTX_LoginId";
    public const System.String QSTR_TIMEOUT = "CTX_Timeout";
    public const System.String QSTR_SMC_LOGGED_OUT = "CTX_SmartCardLoggedOut";
    public const System.String QSTR_LOGINTYPE = "CTX_LoginType";
    /// <summary>  The following query string variables are used to launch an app
    /// without creating a temporary ICA file. These variables are
    /// used to fill in the ICA file at launch time by the JSP files.
    /// 
    /// </summary>
    public const System.String QSTR_LAUNCH_UID = "CTX_UID";
    /// <summary>
    /// This launch key and QSTR_APP_FRIENDLY_NAME_URLENCODED are separate strings that differ only
    /// in letter case. Query lookups that compare case-sensitively treat them as different keys.
    /// </summary>
    public const System.String QSTR_LAUNCH_APP_FRIENDLY_NAME = "CTX_AppFriendlyNameURLEncoded";
    /// <summary>
    /// Same value as QSTR_APP_COMMAND_LINE, so both names read the same query parameter.
    /// </summary>
    public const System.String QSTR_LAUNCH_APP_COMMAND_LINE = "CTX_AppCommandLine";
    public const System.String QSTR_LAUNCH_MIME_EXTENSION = "CTX_MIMEExtension";
    public const System.String QSTR_LAUNCH_WINDOW_WIDTH = "CTX_WindowWidth";
    public const System.String QSTR_LAUNCH_WINDOW_HEIGHT = "CTX_WindowHeight";
    public const System.String QSTR_HOSTID = "CTX_HostId";
    public const System.String QSTR_HOSTID_TYPE = "CTX_HostIdType";
    public const System.String QSTR_SESSIONID = "CTX_SessionId";
    public const System.String QSTR_APPLICATION = "CTX_Application";
    /// <summary>
    /// See the note on QSTR_LAUNCH_APP_FRIENDLY_NAME about letter case.
    /// </summary>
    public const System.String QSTR_APP_FRIENDLY_NAME_URLENCODED = "CTX_AppFriendlyNameURLENcoded";
    public const System.String QSTR_APP_COMMAND_LINE = "CTX_AppCommandLine";
    /// <summary>
    /// ReconnectId and LaunchId tag which metric a request belongs to. The metric list further down
    /// pairs several metrics with each of them.
    /// </summary>
    public const System.String QSTR_METRIC_RECONNECT_ID = "ReconnectId";
    public const System.String QSTR_METRIC_LAUNCH_ID = "LaunchId";
    public const System.String QSTR_FROM_LOGGEDOUT_PAGE = "CTX_FromLoggedoutPage";
    public const System.String QSTR_LOCALE = "Locale";
    /// <summary>  Used in the self help pages after validation check.  The values are "Client" or "Platform".</summary>
    public const System.String QSTR_CLIENT = "Client";
    public const System.String QSTR_PLATFORM = "Platform";
    /// <summary>  Caption list index to change captions in the selfhelp pages.</summary>
    public const System.String QSTR_CAPTION_LIST_INDEX = "CaptionListIndex";
    public const System.String QSTR_START_SELF_SERVICE = "CTX_StartSelfService";
    public const System.String QSTR_END_SELF_SERVICE = "CTX_EndSelfService";
    public const System.String QSTR_LAUNCH_METHOD = "CTX_LaunchMethod";
    public const System.String QSTR_FROM_ACCOUNT_SETTINGS = "FromAccountSettings";
    public const System.String QSTR_CURRENT_VIEW_STYLE = "CTX_CurrentViewStyle";
    public const System.String QSTR_LAYOUT_TYPE = "LayoutType";
    public const System.String QSTR_SEARCH_STRING = "CTX_SearchString";
    public const System.String QSTR_CURRENT_TAB = "CTX_CurrentTab";
    public const System.String QSTR_SEARCH_RESULTS_PAGE_NO = "CTX_SearchPageNumber";
    public const System.String QSTR_CLOSE_HINTS_AREA = "CTX_CloseHintsArea";
    public const System.String QSTR_CLOSE_TAB = "CTX_CloseTab";
    public const System.String QSTR_SWITCH_TO_RESOURCE_VIEW = "CTX_SwitchToResourceView";
    /// <summary>
    /// APP, CONTENT and DESKTOP are upper-case values compared as strings, so case matters wherever
    /// they are matched.
    /// </summary>
    public const System.String QSTR_RESOURCE_APP = "APP";
    public const System.String QSTR_RESOURCE_CONTENT = "CONTENT";
    public const System.String QSTR_RESOURCE_DESKTOP = "DESKTOP";
    public const System.String QSTR_RETRY_APPLICATION = "RetryApplication";
    public const System.String QSTR_RETRY_IN_PROGRESS = "RetryInProgress";
    public const System.String QSTR_INVALID_USERNAME = "InvalidUsername";
    public const System.String QSTR_INVALID_DOMAIN = "InvalidDomain";
    public const System.String QSTR_INVALID_CONTEXT = "InvalidContext";
    /// <summary>  Used in preference pages.  The possible values are: "Client", "Settings", "Toolbar" etc.</summary>
    public const System.String QSTR_CLIENT_TYPE = "CLIENT_TYPE";
    public const System.String QSTR_SETTINGS = "SETTINGS";
    public const System.String QSTR_WIZARD_TOOLBAR = "TOOLBAR";
    public const System.String QSTR_DETECT_CURRENT = "DETECTCURRENT";
    public const System.String QSTR_SHOW_ZONE = "SHOWZONE";
    public const System.String QSTR_SHOW_UPGRADE = "SHOWUPGRADE";
    public const System.String QSTR_POST_LOGIN_START_PAGE = "POSTLOGINSTARTPAGE";
    /// <summary>
    /// An alias of QSTR_CLIENT. It must stay equal to it because the same text serves as both key
    /// and value.
    /// </summary>
    public const System.String VAL_CLIENT = QSTR_CLIENT;
    /// <summary> forceICAJava: Used when user toggles the compact view checkbox
    /// between Auto, On and Off states. If forceJava is set, then it
    /// indicates that the user has turned compact view on and wants the
    /// ICA Client temp file to be created even if the ICA Client has
    /// been installed.
    /// </summary>
    public const System.String QSTR_FORCE_ICA_JAVA = "FORCE_ICA_JAVA";
    // Auto client preference options
    public const System.String CLIENT_AUTODEPLOY = "Autodeploy";
    public const System.String CLIENT_DEFAULT = "Default";
    public const System.String CLIENT_CUSTOM = "Custom";
    /* ------------------- Cookie Values ------------------------ */
    /// <summary>  Cookie name constants ... all the cookies the WI app. creates
    /// or uses.
    /// </summary>
    public const System.String COOKIE_CLIENT_INFO = "WIClientInfo";
    /// <summary>
    /// The names of these constants do not always match their values: the NDS context cookie is
    /// stored as "CTX_Context". Use the constant, not a guessed name.
    /// </summary>
    public const System.String COOKIE_NDS_CONTEXT = "CTX_Context";
    public const System.String COOKIE_ICA_CLIENT_VERSION = "icaClientVersion";
    public const System.String COOKIE_RDP_CLASS_ID = "rdpClassId";
    public const System.String COOKIE_ICA_SCREEN_RESOLUTION = "icaScreenResolution";
    public const System.String COOKIE_WRAPPER_WIDTH = "wrapperWidth";
    public const System.String COOKIE_CLIENT_CONN_SECURE = "clientConnSecure";
    public const System.String COOKIE_TEST_COOKIE = "Cookies_On";
    /// <summary>
    /// The test cookie is set with this value and read back. A match shows the browser keeps
    /// cookies.
    /// </summary>
    public const System.String COOKIE_TEST_COOKIE_VALUE = "true";
    public const System.String COOKIE_REMOTE_CLIENT_DETECTED = "remoteClientDetected";
    public const System.String COOKIE_STREAMING_CLIENT_DETECTED = "streamingClientDetected";
    public const System.String COOKIE_ALTERNATE_RESULT = "alternateResult";
    public const System.String COOKIE_ICO_STATUS = "icoStatus";
    public const System.String COOKIE_WING_SESSION_NAME = "WINGSession";
    public const System.String COOKIE_DEVICE_NAME = "WINGDevice";
    public const System.String COOKIE_TREE_VIEW_CURRENT_FOLDER = "treeViewCurrentFolder";
    public const System.String COOKIE_SMC_LOGGED_OUT = "CTXSMCLoggedOut";
    public const System.String COOKIE_ALLOW_AUTO_LOGIN = "CTXAllowSilent";
    public const System.String COOKIE_AGE_LOGGED_OUT = "ObrotroAGELoggedOut";
    /// <summary>
    /// Despite the LOGON prefix, this key sits among the cookie names.
    /// </summary>
    public const System.String LOGON_TYPE_KEY = "CTX_LogonType";
    public const System.String COOKIE_LOGIN_CLIENT_NAME = "CTX_ClientName";
    public const System.String USER_COOKIE_NAME = "WIUser";
    /// <summary>
    /// Client-session keys of what client detection found out about the user's device, stored
    /// like the COOKIE_ keys above. CWS_DETECT_STATE and CS_CLEAR_CLIENTIP are the keys the
    /// WIClientInfo cookie carries them under.
    /// </summary>
    public const System.String CWS_DETECT_STATE = "cws";
    public const System.String CS_CLEAR_CLIENTIP = "clientip";
    public const System.String CS_BITMAP_CACHE_VERSION = "bitmapCacheVersion";
    public const System.String CS_DISPLAY = "display";
    public const System.String CS_SOUND = "sound";
    public const System.String CS_CLIPBOARD = "clipboard";
    public const System.String CS_COLOR_DEPTH = "colorDepth";
    public const System.String CS_SERIAL_PORT = "serialPort";
    public const System.String CS_USB_DEVICE = "usbDevice";
    public const System.String CS_ICA30_SUPPORT = "ica30Support";
    public const System.String CS_JAVA_ICA30_ADDRESS_SUPPORT = "javaIca30AddressSupport";
    public const System.String CS_JAVA_ICA30_EMBEDDED_IN_SESSION_SUPPORT = "javaIca30EmbeddedInSessionSupport";
    public const System.String CS_JAVA_CHANNELS_SUPPORT = "javaChannelsSupport";
    public const System.String CS_MULTI_SPANNED_SUPPORT = "multiSpannedSupport";
    public const System.String CS_MULTI_MONITOR_SUPPORT = "multiMonitorSupport";
    public const System.String CS_ICA_30_DETECTION = "ica30Detection";
    public const System.String CS_JAVA_ICA30_USED_BY_CLIENTS = "javaIca30UsedByClients";
    public const System.String CS_JAVA_HTML5_USED_BY_CLIENTS = "javaHtml5UsedByClients";
    public const System.String CS_RDP_ACTIVEX_DETECTION = "rdpActivexDetection";
    public const System.String CS_AUDIO_STATE = "audioState";
    public const System.String CS_CLIENT_PRINTER_STATE = "clientPrinterState";
    public const System.String CS_USE_DEFAULT_PRINTER = "useDefaultPrinter";
    public const System.String CS_LOCAL_PRINTERS = "localPrinters";
    public const System.String CS_NETWORK_PRINTERS = "networkPrinters";
    public const System.String CS_ICA30_CONNECTIONS = "ica30Connections";
    public const System.String CS_CONNECTION_TYPE = "connectionType";
    public const System.String CS_CONNECTION_TYPE_MISMATCH = "connectionTypeMismatch";
    public const System.String CS_CONNECTION_TYPE_CACSNEW = "connectionTypeCacsnew";
    public const System.String CS_CONNECTION_TYPE_CACSOLD = "connectionTypeCacsold";
    public const System.String CS_CONNECTION_TYPE_CACTYPE = "connectionTypeCactype";
    public const System.String CS_CONNECTION_TYPE_CACSERVER = "connectionTypeCacserver";
    public const System.String CS_CONNECTION_TYPE_MARDETECTED = "connectionTypeMardetected";
    public const System.String CS_CONNECTION_TYPE_MOREXINSTALLED = "connectionTypeMorexinstalled";
    public const System.String CS_FLASH_VERSION = "flashVersion";
    public const System.String CS_CLIENT_OS = "clientOs";
    public const System.String CS_CLIENT_OS_DESCRIPTION = "clientOsDescription";
    public const System.String CS_CLIENT_OS_VERSION = "clientOsVersion";
    public const System.String CS_CLIENT_PROCESSOR = "clientProcessor";
    public const System.String CS_CLIENT_NAME = "clientName";
    public const System.String CS_TIMEZONE = "timezone";
    /* ------------------ Session Variables ------------------------*/
    /// <summary> IMPORTANT: Whenever a new session variable is used, a corresponding entry
    /// must be made in ContextCleanupListener class. Else, when a user's
    /// context is destroyed, the session variables might not be thrown away.
    /// </summary>
    public const System.String SV_RECONNECT_AT_LOGIN = "CTX_ReconnectAtLogin";
    /// <summary>
    /// The session key is the same string as the query key. A folder from the query string can
    /// therefore be stored under the identical name.
    /// </summary>
    public const System.String SV_CURRENT_FOLDER = QSTR_CURRENT_FOLDER;
    public const System.String SV_SEARCH_QUERY = "CTX_SearchQuery";
    public const System.String SV_CURRENT_SEARCH_RESULTS = "CTX_CurrentSearchResults";
    public const System.String SV_CURRENT_PAGE_NUMBER = "CTX_CurrentPageNumber";
    /// <summary>
    /// Same value as QSTR_CURRENT_TAB, so the query key and the session key share one name.
    /// </summary>
    public const System.String SV_CURRENT_TAB = "CTX_CurrentTab";
    public const System.String SV_TAB_ORDER = "CTX_AppTabOrder";
    public const System.String SV_APP_LAUNCH_INFO = "AppLaunchInfo";
    public const System.String SV_LAUNCH_FILE_ERROR_KEY = "LaunchFileErrorKey";
    public const System.String SV_BROWSER_LOCALE = "BrowserLocale";
    /* ------------------ Request Attributes ------------------------*/
    /// <summary> Used ONLY for marking launchline.jsp errors.  Should NOT be
    /// confused with the InfoLog session variable.
    /// </summary>
    public const System.String CONST_ERROR_MESSAGE = "ErrorMessage";
    /// <summary> Used as a prefix to the string being logged in the WI log file
    /// and InfoLog.
    /// </summary>
    public const System.String CONST_RESOURCE_ERROR = "ResourceError";
    public const System.String CONST_EMBEDDED_RESOURCE_ERROR = "EmbeddedResourceError";
    /* ------------------ Tab names ------------------------*/
    /// <summary> Used to monitor the current tab in the session.  MUST be updated
    /// to reflect the main tab view names in NavigatorUtils class whenever
    /// that list changes.
    /// </summary>
    public const System.String CONST_START_TAB_NAME = "Start";
    public const System.String CONST_SEARCH_TAB_NAME = "Search";
    public const System.String CONST_CLOSE_SEARCH_TAB = "CloseSearchTab";
    public const System.String CONST_CLOSE_HINTS_AREA = "CloseHintsArea";
    /* ------------------ Tab names ------------------------*/
    /// <summary> The Tab names used to be stored in the Session. Now, we store
    /// the xml names instead. We generate a randome uuid for the search tab.
    /// 
    /// </summary>
    public const System.String TAB_NAME_ALL_RESOURCES = "AllResources";
    public const System.String TAB_NAME_DESKTOPS = "Desktops";
    /// <summary>  Browser window title properties</summary>
    public const System.String STR_LAUNCHING_TAB_TITLE = "LaunchingTabTitle";
    public const System.String STR_LAUNCH_CONTROL_TAB_TITLE = "LaunchControlTabTitle";
    public const System.String AUTHSTATE_VARIABLE_NAME = "CTX_AUTHENTICATION_STATE";
    /// <summary> General Server/Request paramters</summary>
    public const System.String SRV_URL = "URL";
    public const System.String SRV_HTTPS = "HTTPS";
    public const System.String SRV_SERVER_NAME = "SERVER_NAME";
    public const System.String SRV_SERVER_PORT = "SERVER_PORT";
    public const System.String SRV_AUTH_USER = "AUTH_USER";
    /// <summary> AGE Keywords
    /// 
    /// </summary>
    public const System.String AGE_USERNAME = "username";
    public const System.String AGE_PASSWORD = "password";
    public const System.String AGE_DOMAIN = "domain";
    public const System.String AGE_SESSION_ID = "AGESessionId";
    public const System.String AGE_ACCESS_TOKEN = "access_token";
    public const System.String AGE_PROTOCOL_VERSION = "ProtocolVersion";
    /// <summary>  Remote Client constants</summary>
    public const int RC_ENABLED = 10;
    public const int RC_DISABLED = 11;
    public const int RC_JAVACLIENT_ONLY = 12;
    /* ------------------- Values for form parameters  ---------- */
    /// <summary>  Miscellaneous values that form input can take.  Includes list, dropdown,
    /// ICA Client and Network update issue with Netscape (Bug #H299174).
    /// </summary>
    public const System.String VAL_OK = "ok";
    public const System.String VAL_CANCEL = "cancel";
    public const System.String VAL_SAVE = "save";
    public const System.String VAL_CONFIRM = "confirm";
    /// <summary>
    /// The connection-center size is given as text, 330 by 142 pixels, so it can be written
    /// straight into page output.
    /// </summary>
    public const System.String ICA_CONN_CENTER_HRES = "330";
    public const System.String ICA_CONN_CENTER_VRES = "142";
    /// <summary>
    /// The default ICA window is 640 by 480, matching VAL_WINSIZE_640X480.
    /// </summary>
    public const System.String DEFAULT_ICA_WINDOW_HRES = "640";
    public const System.String DEFAULT_ICA_WINDOW_VRES = "480";
    /// <summary>
    /// 32768 is the upper bound for a custom window size. With MIN_HRES of 10, accepted widths run
    /// from 10 to 32768.
    /// </summary>
    public const int MAX_ICA_WINDOW_HRES = 32768;
    public const int MAX_ICA_WINDOW_VRES = 32768;
    /// <summary> Account Services Values
    /// 
    /// </summary>
    public const System.String VAL_RADIUS = "RADIUS";
    public const System.String VAL_USER = "USER";
    public const System.String VAL_SYSTEM = "SYSTEM";
    public const System.String VAL_NEVER = "Never";
    public const System.String VAL_ALWAYS = "Always";
    public const System.String VAL_EXPIRED_ONLY = "Expired-Only";
    /// <summary> Bandwidth constants</summary>
    public const System.String VAL_BANDWIDTH_NONE = "None";
    /// <summary>
    /// Bandwidth values other than None are set at run time. VAL_BANDWIDTH_NONE is a const, while
    /// VAL_NONE carries the same text.
    /// </summary>
    public static readonly string VAL_BANDWIDTH_HIGH;
    public static readonly string VAL_BANDWIDTH_MEDIUM_HIGH;
    public static readonly string VAL_BANDWIDTH_MEDIUM;
    public static readonly string VAL_BANDWIDTH_LOW;
    public const System.String VAL_DISCONNECTED = "Disconnected";
    public const System.String VAL_DISCONNECTED_ACTIVE = "DisconnectedAndActive";
    /// <summary>
    /// The leading space lets this text be appended straight after an HTML attribute list, for
    /// example "&lt;option" + VAL_SELECTED. Without it the tag would run together.
    /// </summary>
    public const System.String VAL_CHECKED = " checked";
    public const System.String VAL_SELECTED = " selected";
    public const System.String VAL_DISABLED = " disabled";
    /// <summary> Generic values these fields can take</summary>
    public const System.String VAL_AUTO = "Auto";
    public const System.String VAL_ON = "On";
    public const System.String VAL_OFF = "Off";
    public const System.String VAL_NONE = "None";
    /// <summary>
    /// VAL_WINSIZE_SEAMLESS reuses this value, so the window-size and seamless checks compare the
    /// same text.
    /// </summary>
    public const System.String VAL_SEAMLESS = "seamless";
    public const System.String VAL_TRUE = "True";
    public const System.String VAL_FALSE = "False";
    /// <summary>
    /// The ICO status codes "0" to "3" are kept as strings because they are compared with the
    /// icoStatus cookie text.
    /// </summary>
    public const System.String VAL_ICO_NOT_PRESENT = "0";
    public const System.String VAL_ICO_OLD = "1";
    public const System.String VAL_ICO_IS_PASS_THROUGH = "2";
    public const System.String VAL_ICO_NOT_PASS_THROUGH = "3";
    /// <summary>  Value for client type selection</summary>
    public static readonly string VAL_CLIENT_TYPE_LOCAL_ICA;
    public static readonly string VAL_CLIENT_TYPE_JAVA;
    /// <summary>EMBEDDED_RDP: Will be converted to JICA
    /// </summary>
    public static readonly string VAL_CLIENT_TYPE_EMBEDDED_RDP;
    /// <summary>
    /// This one client type is a const, while the other client types are set at run time.
    /// </summary>
    public const System.String VAL_CLIENT_TYPE_AUTO = "AutoClient";
    public static readonly string VAL_ACCESS_METHOD_STREAMING = com.obrotro.wing.types.AppAccessMethod.STREAMING.ToString();
    public static readonly string VAL_ACCESS_METHOD_REMOTE = com.obrotro.wing.types.AppAccessMethod.REMOTE.ToString();
    /* Layout Types */
    public static readonly string VAL_LAYOUT_TYPE_AUTO = com.obrotro.wi.types.LayoutType.AUTO.ToString();
    public static readonly string VAL_LAYOUT_TYPE_NORMAL = com.obrotro.wi.types.LayoutType.NORMAL.ToString();
    public static readonly string VAL_LAYOUT_TYPE_COMPACT = com.obrotro.wi.types.LayoutType.COMPACT.ToString();
    /// <summary>  Common Preference Vaues</summary>
    /// <summary> Window size options</summary>
    public const System.String VAL_WINSIZE_DEFAULT = "default";
    public const System.String VAL_WINSIZE_640X480 = "640x480";
    public const System.String VAL_WINSIZE_800X600 = "800x600";
    public const System.String VAL_WINSIZE_1024X768 = "1024x768";
    public const System.String VAL_WINSIZE_1280X1024 = "1280x1024";
    public const System.String VAL_WINSIZE_1600X1200 = "1600x1200";
    public const System.String VAL_WINSIZE_FULLSCREEN = "fullscreen";
    public const System.String VAL_WINSIZE_SEAMLESS = VAL_SEAMLESS;
    public const System.String VAL_WINSIZE_CUSTOM = "custom";
    public const System.String VAL_WINSIZE_PERCENT = "percent";
    /// <summary> Window color options -- must match WindowColorType in app.cpp</summary>
    public const System.String VAL_WINCOLOR_DEFAULT = "0";
    public const System.String VAL_WINCOLOR_16COLORS = "1";
    public const System.String VAL_WINCOLOR_256COLORS = "2";
    public const System.String VAL_WINCOLOR_HIGH_COLOR = "4";
    public const System.String VAL_WINCOLOR_TRUE_COLOR = "8";
    /// <summary>  Audio options</summary>
    public const System.String VAL_AUDIO_DEFAULT = "AudioDefault";
    public const System.String VAL_AUDIO_OFF = "AudioOff";
    public const System.String VAL_AUDIO_LOW = "AudioLow";
    public const System.String VAL_AUDIO_MEDIUM = "AudioMedium";
    public const System.String VAL_AUDIO_HIGH = "AudioHigh";
    /* The selected property of the appropriate option is set
    * dynamically in Preferences.jsp and preferencesUtils.jsp.
    ********* Do NOT enable any of the Preference HTML controls directly. Instead,
    ******** call element.disabled = false for this purpose. ********
    */
    /// <summary>The rest are constants we don't pass to Capsule or the managed ICA file:</summary>
    public static System.String VAL_KEY_PASSTHROUGH_LOCAL = com.obrotro.wing.types.KeyPassthroughOption.LOCAL.ToString();
    public static System.String VAL_KEY_PASSTHROUGH_REMOTE = com.obrotro.wing.types.KeyPassthroughOption.REMOTE.ToString();
    public static System.String VAL_KEY_PASSTHROUGH_FULLSCREENONLY = com.obrotro.wing.types.KeyPassthroughOption.FULL_SCREEN_ONLY.ToString();
    /* -------------------- Input controls ------------------------- */
    /*-------------------- Account settings form paramters --------------*/
    public const System.String ID_OBROTRO_FORM = "ObrotroForm";
    public const System.String ID_SUBMIT_MODE = "submitMode";
    /// <summary>
    /// submitMode carries one of these two values. They are compared as exact strings.
    /// </summary>
    public const System.String MODE_SUBMIT = "submit";
    public const System.String MODE_APPLY = "apply";
    /// <summary>  View style constants</summary>
    public static readonly string VAL_VIEW_STYLE_LIST;
    public static readonly string VAL_VIEW_STYLE_ICONS;
    /// <summary> Login width constants &amp; maximum lengths</summary>
    public const System.String LOGIN_ENTRY_MAX_LENGTH = "256";
    public const System.String PASSCODE_ENTRY_MAX_LENGTH = "256";
    /// <summary>  Login form controls</summary>
    public const System.String ID_LOGIN_TYPE = "LoginType";
    public const System.String ID_USER = "user";
    public const System.String ID_PASSWORD = "password";
    public const System.String ID_ACCOUNTSS = "accountSS";
    public const System.String ID_DOMAIN = "domain";
    /// <summary>
    /// The answer field id has a "lbl" prefix, unlike the other input ids. Client code must use
    /// this exact id.
    /// </summary>
    public const System.String ID_ASS_ANSWER = "lblAnswer";
    public const System.String ID_LOGIN_BTN = "btnLogin";
    /// <summary>  Preference controls</summary>
    public const System.String ID_CLIENT_TYPE = "ClientType";
    public const System.String ID_BANDWIDTH = "bandwidth";
    public const System.String ID_CONTEXT = "context";
    public const System.String ID_TREE = "tree";
    public const System.String ID_PASSCODE = "passcode";
    public const System.String ID_CHECK_REMEMBER_FOLDER = "RememberFolder";
    public const System.String ID_CHECK_SILENT_AUTHENTICATION = "SilentAuthentication";
    public const System.String ID_OPTION_LAYOUT_TYPE = "slLayoutType";
    public const System.String ID_OPTION_LANGUAGE = "slLanguage";
    public const System.String ID_CHECK_SHOW_SEARCH = "ShowSearch";
    public const System.String ID_CHECK_SHOW_HINTS = "ShowHints";
    public const System.String ID_DIV_REMOTE_CLIENTS = "divRemoteClients";
    public const System.String ID_OPTION_CLIENT_TYPE = "slClientType";
    public const System.String ID_DIV_JICA_PACKAGE = "divJICAPackage";
    public const System.String ID_CHECK_JICA_AUDIO = "chkJICAAudio";
    public const System.String ID_CHECK_JICA_CDM = "chkJICACDM";
    public const System.String ID_CHECK_JICA_CLIPBOARD = "chkJICAClipboard";
    public const System.String ID_CHECK_JICA_CONFIGUI = "chkJICAConfigUI";
    public const System.String ID_CHECK_JICA_PRINTER = "chkJICAPrinter";
    /// <summary>
    /// Each JICA checkbox id has a matching label id below. Renaming one side alone leaves the
    /// label pointing at nothing.
    /// </summary>
    public const System.String ID_CHECK_JICA_ZERO = "chkJICAZero";
    public const System.String ID_LABEL_JICA_AUDIO = "lblJICAAudio";
    public const System.String ID_LABEL_JICA_CDM = "lblJICACDM";
    public const System.String ID_LABEL_JICA_CLIPBOARD = "lblJICAClipboard";
    public const System.String ID_LABEL_JICA_CONFIGUI = "lblJICAConfigUI";
    public const System.String ID_LABEL_JICA_PRINTER = "lblJICAPrinter";
    public const System.String ID_LABEL_JICA_ZERO = "lblJICAZero";
    public const System.String ID_LABEL_JICA_PACKAGE = "lblJICAPackage";
    public const System.String ID_OPTION_WINDOW_SIZE = "slWindowSize";
    public const System.String ID_LABEL_WINSIZE_CUSTOM = "lblWindowSizeCustom";
    public const System.String ID_SPAN_WINSIZE_CUSTOM = "spWindowSizeCustom";
    public const System.String ID_TEXT_DESIRED_HRES = "txtDesiredHRES";
    public const System.String ID_TEXT_DESIRED_VRES = "txtDesiredVRES";
    public const System.String ID_LABEL_WINSIZE_PERCENT = "lblWindowSizePercent";
    public const System.String ID_SPAN_WINSIZE_PERCENT = "spCustomWindowSizePercent";
    public const System.String ID_TEXT_SCREEN_PERCENT = "txtScreenPercent";
    public const System.String ID_OPTION_KEY_PASSTHROUGH = "slKeyPassthrough";
    public const System.String ID_LABEL_KEY_PASSTHROUGH = "lblKeyPassthrough";
    public const System.String ID_LEGEND_KEY_PASSTHROUGH = "lgdKeyPassthrough";
    public const System.String ID_OPTION_WINDOW_COLOR = "slWindowColor";
    public const System.String ID_OPTION_AUDIO = "slAudio";
    public const System.String ID_OPTION_BANDWIDTH = "slBandwidth";
    public const System.String ID_CHECK_PRINTER = "chkPrinter";
    public const System.String ID_CHECK_SPECIALFOLDERREDIRECTION = "chkSpecialFolderRedirection";
    public const System.String ID_CHECK_VIRTUAL_COM_PORT = "chkVirtualCOMPort";
    /// <summary> Connection settings &amp; holdover application preferences</summary>
    public const System.String ID_LABEL_RECONNECT_LOGIN = "lblReconnectAtLogin";
    public const System.String ID_CHECK_RECONNECT_LOGIN = "chkReconnectAtLogin";
    public const System.String ID_OPTION_RECONNECT_LOGIN = "slReconnectLogin";
    public const System.String ID_LABEL_RECONNECT_BUTTON = "lblReconnectButton";
    public const System.String ID_CHECK_RECONNECT_BUTTON = "chkReconnectButton";
    public const System.String ID_OPTION_RECONNECT_BUTTON = "slReconnectButton";
    public const System.String ID_LABEL_LOGOFF = "lblLogoff";
    public const System.String ID_CHECK_LOGOFF = "chkLogoff";
    public const System.String ID_RADIO_COMPACT_VIEW_STYLE = "radioCompactViewStyle";
    /* -------------------- Hidden control ids ------------------------- */
    /// <summary> Hidden control on the RetryPopulator.jsp which
    /// stores the selected application.
    /// </summary>
    public const System.String ID_APPLICATION = "application";
    /// <summary> Hidden control on RetryPopulator.jsp &amp; Retry.jsp
    /// indicating whether retry is in progress or not.
    /// </summary>
    public const System.String ID_RETRY_IN_PROGRESS = "retryInProgress";
    /* -------------------- Support for the Tree View -----------------------*/
    /* These must be kept in sync with the CSS. */
    /// <summary>  Size of icons in Tree views</summary>
    public const int ICON_SIZE_16 = 16;
    public const int ICON_SIZE_24 = 24;
    public const int ICON_SIZE_32 = 32;
    public const int ICON_SIZE_48 = 48;
    /// <summary>  Icon size as text</summary>
    public const System.String ICON_SIZE_SMALL = "small";
    public const System.String ICON_SIZE_NORMAL = "normal";
    /// <summary>
    /// A relative path ending in a slash, so callers append a file name directly.
    /// </summary>
    public const System.String MEDIA_LOCATION = "../media/";
    /* Style Display Values */
    public const System.String STYLE_DISPLAY_NONE = "none";
    /// <summary>
    /// "visible" is not a CSS display value. Display rules that need showing must use something
    /// other than this constant.
    /// </summary>
    public const System.String STYLE_DISPLAY_VISIBLE = "visible";
    public const System.String STYLE_HIDDEN_CONTROL = "hiddenControl";
    public const System.String STYLE_VISIBLE_CONTROL = "visibleControl";
    /* ----------------------------Metric List (deprecated soon) ------------*/
    /// <summary>MetricId | Metric (EvenID)
    /// 0 - RECD -4871 (Redirect Desktop) with LaunchId
    /// 0 - RECD -4871 (Redirect Desktop) with ReconnectId
    /// 
    /// 1 - REWD -4874 (Redirect Web Desktop) with LaunchId
    /// 1 - REWD -4874 (Redirect Web Desktop) with ReconnectId
    /// 14 - LPWD - 4890 (Launch PN Agent Web Desktop)
    /// 13 - NRD - 4896 (No Resources in Desktop)
    /// 
    /// 2 - TRWD - 4875 (Terminated Redirect Web Desktop) with LaunchId
    /// 2 - TRWD - 4875 (Terminated Redirect Web Desktop) with ReconnectId
    /// 
    /// 5 - LAFAWD - 4878
    /// 5 - LAFAPT - 4879
    /// 
    /// 8 - LAFAAWD - 4883
    /// 8 - LAFAAPT - 4884
    /// 
    /// 
    /// 11 - AAD - 4894 (Ask for Auto Launch)
    /// 12 - ARD - 4895 (Automatic Redirect to Desktop)
    /// </summary>
    /// <summary> Metric names for the Start|End Desktop Metrics
    /// Util and Msg Keys
    /// </summary>
    public static readonly string METRIC_START_SCD = "StartSCD";
    /// <summary>
    /// Here the bare metric code is a const, while its start and end names are set at run time.
    /// </summary>
    public const System.String METRIC_RECD = "RECD";
    public static readonly string METRIC_START_RECD = "Start" + METRIC_RECD;
    public static readonly string METRIC_END_RECD = "End" + METRIC_RECD;
    public const System.String METRIC_REWD = "REWD";
    public static readonly string METRIC_START_REWD = "Start" + METRIC_REWD;
    public static readonly string METRIC_END_REWD = "End" + METRIC_REWD;
    public static readonly string METRIC_START_IFDCD = "StartIFDCD";
    public const System.String METRIC_LPWD = "LPWD";
    public static readonly string METRIC_START_LPWD;
    public static readonly string METRIC_END_LPWD;
    /// <summary>
    /// The constant name says NRD but the value is "NRWD", as in the metric list above. Match on
    /// the value.
    /// </summary>
    public const System.String METRIC_NRD = "NRWD";
    public const System.String METRIC_TRD = "TRWD";
    /// <summary> Launch Method (Streaming / Hosted) for Auditlogger </summary>
    public const System.String LAUNCH_METHOD_STREAMING = "streaming";
    /// <summary>  Tab index values</summary>
    public const System.String TAB_INDEX_NAVCONTROL = "1";
    public const System.String TAB_INDEX_FORM = "2";
    public const System.String TAB_INDEX_HELP = "3";
    /// <summary> string parameters.</summary>
    public const System.String VAL_YES = "yes";
    public const System.String VAL_NO = "no";
    public const System.String FORM_POSTBACK = "postback";
    /// <summary> View Styles</summary>
    public static readonly string VAL_ICON_VIEW;
    public static readonly string VAL_DETAILS_VIEW;
    public static readonly string VAL_LIST_VIEW;
    public static readonly string VAL_TREE_VIEW;
    public static readonly string VAL_GROUPS_VIEW;
    public const System.String CTRL_FOOTER = "footerControl";
    public const System.String CTRL_HEADER = "headerControl";
    public const System.String CTRL_LAYOUT = "layoutControl";
    public const System.String CTRL_FEEDBACK = "feedbackControl";
    public const System.String CTRL_MESSAGES = "messagesControl";
    public const System.String CTRL_NAV = "navControl";
    public const System.String CTRL_SYSMESSAGE = "sysMessageControl";
    public const System.String CTRL_WELCOME = "welcomeControl";
    public const System.String CTRL_SEARCH_BOX = "searchBoxControl";
    // control name for the App launch, retun true if esdk present else sends back to control checkAutoInstallUrl.jsp.
    public const System.String CTRL_AUTO_LAUNCH_JAVASCRIPT = "autoLaunchJavaScritpControl";
    /// <summary>
    /// The attribute declares that this method can throw CloneNotSupportedException.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    public virtual System.Object MemberwiseClone()
    {
        // The J# clone step runs before the shallow copy. A type that does not permit cloning then
        // fails before any copy is made.
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        // The copy is shallow: reference fields in the clone point to the same objects as in the
        // original.
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString()
    {
        // Uses the J# default text form for objects rather than the .NET one.
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
}
