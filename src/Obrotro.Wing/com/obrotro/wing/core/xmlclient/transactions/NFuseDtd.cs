using System;
namespace com.obrotro.wing.core.xmlclient.transactions {

	/// <summary>
	/// String values for the attributes of the NFuse XML protocol, plus the protocol version this
	/// client sends.
	/// </summary>
	public class NFuseDtd {

		/// <summary>
		/// The client reports version 5.1, which is the version the 5.1 capability ids below belong
		/// to.
		/// </summary>
		public const int currentVersionMajor = 5;
		public const int currentVersionMinor = 1;

		// valid values for Address type attribute
		public const String Addresstype_no_change = "no-change";
		/// <summary>
		/// Literal "dot" and "dns" address forms with no port; the -port variants also carry a
		/// port.
		/// </summary>
		public const String Addresstype_dot = "dot";
		public const String Addresstype_dns = "dns";
		public const String Addresstype_dot_port = "dot-port"; //Added for 4.0
		public const String Addresstype_dns_port = "dns-port"; //Added for 4.0
		public const String Addresstype_port = "port"; //Added for 4.0
		/// <summary>
		/// The "uri" address form belongs with the encrypted methods.
		/// </summary>
		public const String Addresstype_uri = "uri"; //Added for 3.1 encrypted method
		// valid values for AppOnDesktop attribute
		public const String AppOnDesktop_value_true = "true";
		/// <summary>
		/// Boolean attributes in this protocol are the lowercase strings "true" and "false", not
		/// XML booleans.
		/// </summary>
		public const String AppOnDesktop_value_false = "false";

		// valid values for AppInStartmenu attribute
		public const String AppInStartmenu_value_true = "true";
		public const String AppInStartmenu_value_false = "false";

		// valid values for NFuse 5.1 capability ids
		public const String CapabilityId_separate_credentials_validation = "separate-credentials-validation";
		/// <summary>
		/// Capability ids are compared as exact strings, so the spelling must match what the server
		/// sends.
		/// </summary>
		public const String CapabilityId_launch_reference = "launch-reference";
		public const String CapabilityId_integrated_authentication = "integrated-authentication";
		public const String CapabilityId_rade_session_proxy = "rade-session-proxy";
		
		// valid values for CGPAddress type attribute

		public const String CGPAddress_wildcard = "*";

		// valid values for ClientType attribute
		public const String ClientType_ica30 = "ica30";
		/// <summary>
		/// "all" in ClientType asks for every client type and is not a type of its own.
		/// </summary>
		public const String ClientType_rade = "rade";
		public const String ClientType_rdp = "rdp";
		public const String ClientType_viewsoft = "viewsoft";
		public const String ClientType_content = "content";
		public const String ClientType_all = "all";

		// valid values for ConnectionType type attribute
		public const String ConnectionType_tcp = "tcp";
		/// <summary>
		/// Transport kinds; values must match the server's ConnectionType enumeration exactly.
		/// </summary>
		public const String ConnectionType_ssl = "ssl";
		public const String ConnectionType_socks = "socks";
		public const String ConnectionType_http_tunnel = "http-tunnel";

		// valid values for Credentials type attribute
		public const String Credentials_type_upn = "UPN";
		/// <summary>
		/// Credential name forms; these values are uppercase, unlike most others here.
		/// </summary>
		public const String Credentials_type_sam = "SAM";
		public const String Credentials_type_sid = "SID";

		// valid values for DataType attribute
		public const String DataType_value_app = "app"; //  Added for 3.1

		/// <summary>
		/// DataType values describe what a data item refers to; AppDataType is a separate
		/// attribute.
		/// </summary>
		public const String DataType_value_server = "server"; //  Added for 3.1
		
		/// <summary>
		/// AppDataType shares the "app" string with DataType_value_app but is a different
		/// attribute.
		/// </summary>
		public const String AppDataType_app = "app";
		public const String AppDataType_session = "session";

		// valid values for DesiredDetails type attribute
		public const String DesiredDetails_defaults = "defaults";
		/// <summary>
		/// Each value asks for one detail group, and "all" asks for every group.
		/// </summary>
		public const String DesiredDetails_icon = "icon";
		public const String DesiredDetails_accessList = "access-list";
		public const String DesiredDetails_fileType = "file-type";
		public const String DesiredDetails_radeOfflineMode = "rade-offline-mode";
		public const String DesiredDetails_permissions = "permissions";
		public const String DesiredDetails_all = "all";

		// valid values for Domain type attribute
		public const String Domain_type_NT = "NT";
		/// <summary>
		/// Domain type values are uppercase strings.
		/// </summary>
		public const String Domain_type_NDS = "NDS";
		public const String Domain_type_UNIX = "UNIX";

		// valid values for Encryption type attribute
		public const String Encryption_basic = "basic";
		/// <summary>
		/// Encryption levels from basic up to SSL; these strings are case-sensitive.
		/// </summary>
		public const String Encryption_rc5_login = "rc5-login";
		public const String Encryption_rc5_40 = "rc5-40";
		public const String Encryption_rc5_56 = "rc5-56";
		public const String Encryption_rc5_128 = "rc5-128";
		/// <summary>
		/// "SSL" is uppercase, unlike the rc5 values.
		/// </summary>
		public const String Encryption_SSL = "SSL";

		// valid values for minimum-Encryption attribute
		public const String Encryption_minimum_true = "true";
		/// <summary>
		/// Says whether the requested encryption is a minimum rather than an exact level.
		/// </summary>
		public const String Encryption_minimum_false = "false";

		// valid values for ErrorId attribute
		public const String ErrorId_failed_credentials = "failed-credentials";
		/// <summary>
		/// ErrorId values that a response may carry; ValidateCredentialsTransaction reads the
		/// ErrorId attribute and turns any non-null one into an exception.
		/// </summary>
		public const String ErrorId_no_server = "no-server";
		public const String ErrorId_must_change_credentials = "must-change-credentials";
		/// <summary>
		/// Expired and must-change credentials are separate ids, so callers can handle each in its
		/// own way.
		/// </summary>
		public const String ErrorId_expired_credentials = "expired-credentials";
		public const String ErrorId_account_locked_out = "account-locked-out";
		public const String ErrorId_invalid_logon_hours = "invalid-logon-hours";
		public const String ErrorId_account_disabled = "account-disabled";
		public const String ErrorId_version_mismatch = "version-mismatch";
		public const String ErrorId_bad_request = "bad-request";
		public const String ErrorId_no_alt_address = "no-alt-address";
		public const String ErrorId_parser_error = "parser-error";
		public const String ErrorId_unspecified = "unspecified";
		public const String ErrorId_host_unreachable = "host-unreachable";
		public const String ErrorId_ticketing_disabled = "ticketing-disabled";// added for 4.0 error handling
		public const String ErrorId_not_trusted = "not-trusted";			  // added for 4.0 error handling
		public const String ErrorId_not_licensed = "not-licensed";		      // added for 4.0 error handling
		public const String ErrorId_disallowed = "disallowed";      	      // added for 4.0 error handling
		public const String ErrorId_mfserver_overloaded = "mfserver-overloaded";// added for 4.0 error handling
		public const String ErrorId_service_unavailable = "service-unavailable";// added for 3.1 MPS management/auto-launch
		/// <summary>
		/// retry-required is a server-reported error id and is not one of the network errors that
		/// ParsedTransaction retries.
		/// </summary>
		public const String ErrorId_retry_required = "retry-required";   		// added for 3.1 MPS management/auto-launch
		public const String ErrorId_active_session_limit_reached = "active-session-limit-reached"; //added for 4.0 PN Limits
		public const String ErrorId_unsupported_address_type = "unsupported-address-type";// added for 3.1 encrypted methods
		public const String ErrorId_no_available_workstation = "no-available-workstation";
		public const String ErrorId_connection_refused = "connection-refused";
		public const String ErrorId_sid_enumeration_denied = "sid-enumeration-denied";
		public const String ErrorId_sid_enumeration_failed = "sid-enumeration-failed";
		/// <summary>
		/// The workstation-related ids sit with the other protocol error ids.
		/// </summary>
		public const String ErrorId_workstation_in_maintenance = "workstation-in-maintenance"; //protocol 2.2
 
		// valid values for IconFormat attribute - version 4.0;
		public const String IconFormat_raw = "raw";

		/* valid values for MPSError type attribute */
		public const String MPSError_type_IMA = "IMA";
		/// <summary>
		/// MPS error type values are uppercase.
		/// </summary>
		public const String MPSError_type_MFU = "MFU";

		// valid values for CGP Launch flags;
		public const String Flags_alt_addr = "alt-addr";
		/// <summary>
		/// Launch flags for CGP connections.
		/// </summary>
		public const String Flags_no_load_bias = "no-load-bias";

		// valid values for Password encoding method
		public const String Password_encoding_cleartext = "cleartext";
		/// <summary>
		/// Password encoding methods; cleartext sends the password unencoded.
		/// </summary>
		public const String Password_encoding_ctx1 = "ctx1";
		public const String Password_encoding_rsa56 = "rsa56";
		public const String Password_encoding_rsa128 = "rsa128";
		
		/// <summary>
		/// The only permission id defined here.
		/// </summary>
		public const String PermissionId_machine_poweroff = "machine-poweroff";

		/// <summary>
		/// The only remedy hint defined here.
		/// </summary>
		public const String RemedyHint_restart_desktop = "restart-desktop";

		// valid values for IsDisabled attribute
		public const String Settings_appisdisabled_true = "true";
		/// <summary>
		/// Application setting flags use the same lowercase true/false strings.
		/// </summary>
		public const String Settings_appisdisabled_false = "false";

		// valid values for IsDesktop attribute
		public const String Settings_appisdesktop_true = "true";
		public const String Settings_appisdesktop_false = "false";

		// valid values for IsDefault attribute
		public const String FileType_isdefault_true = "true";
		/// <summary>
		/// File-type association flags.
		/// </summary>
		public const String FileType_isdefault_false = "false";

		// valid values for Overwrite attribute
		public const String FileType_overwrite_true = "true";
		public const String FileType_overwrite_false = "false";

		// valid values for Scope (directory) attribute
		public const String Scope_traverse_onelevel = "onelevel";
		/// <summary>
		/// onelevel searches one directory level; subtree searches all levels below.
		/// </summary>
		public const String Scope_traverse_subtree = "subtree";

		// valid values for ServerType attribute
		public const String ServerType_win32 = "win32";
		/// <summary>
		/// Server platform types; "all" matches every type.
		/// </summary>
		public const String ServerType_videoframe = "videoframe";
		public const String ServerType_x = "x";			// added for 3.1 merge
		public const String ServerType_java = "java";		// added for 3.1 merge
		public const String ServerType_viewsoft = "viewsoft";
		public const String ServerType_all = "all";

		// valid values for ShowPasswordExpiryWarning attribute
		public const String ShowPasswordExpiryWarning_value_true = "true";
		/// <summary>
		/// ValidateCredentialsTransaction reads this attribute as a bool.
		/// </summary>
		public const String ShowPasswordExpiryWarning_value_false = "false";

		// valid values for Sound type attribute
		public const String SoundType_none = "none";
		/// <summary>
		/// Sound levels, with a separate minimum flag.
		/// </summary>
		public const String SoundType_basic = "basic";

		// valid values for minimum-Sound attribute
		public const String SoundType_minimum_true = "true";
		public const String SoundType_minimum_false = "false";

		// valid values for Video type attribute
		public const String VideoType_none = "none";
		/// <summary>
		/// Video levels, with a separate minimum flag.
		/// </summary>
		public const String VideoType_basic = "basic";

		// valid values for minimum-Video attribute
		public const String VideoType_minimum_true = "true";
		public const String VideoType_minimum_false = "false";

		// valid values for Window type attribute
		// NFuse 1.7
		public const String WinType_pixels = "pixels";
		/// <summary>
		/// Window size types; pixels and percent use dimensions, while seamless and fullscreen do
		/// not.
		/// </summary>
		public const String WinType_percent = "percent";
		public const String WinType_seamless = "seamless";
		public const String WinType_fullscreen = "fullscreen";
		
		// valid values for RADE offline mode attribute
		public const String RadeOfflineMode_none = "none";
		/// <summary>
		/// RADE offline modes requested through DesiredDetails rade-offline-mode.
		/// </summary>
		public const String RadeOfflineMode_immediate = "immediate";
		public const String RadeOfflineMode_launch = "launch";
		
		// valid values for Rade license type
		public const String RadeLicenseType_online = "online";
		/// <summary>
		/// RADE license kinds; the streaming variants are separate values, not flags.
		/// </summary>
		public const String RadeLicenseType_offline = "offline";
		public const String RadeLicenseType_online_streaming = "online-streaming";
		public const String RadeLicenseType_offline_streaming = "offline-streaming";
	}
}
