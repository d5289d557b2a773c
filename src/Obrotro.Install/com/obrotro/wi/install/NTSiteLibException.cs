/*
 * Declares the Windows-specific error codes as shared static fields and the exception type that
 * carries them. Each code pairs a number with a message template containing {0}, {1}, {2}
 * placeholders. Codes fall into a site group (400-415) and an install group (416-450). An
 * exception is created by passing one code to the constructor overload for its code type, along
 * with the strings that overload takes. That overload hands everything unchanged to
 * SiteLibException, so the message is built there.
 */
namespace com.obrotro.wi.install
{
	using System;
	using com.ms.vjsharp.cor;
	
	/// <summary> SiteLib exceptions specific to NT.
	/// NOTE: NT SiteLib error codes go from 400
	/// </summary>
	public class NTSiteLibException : SiteLibException
	{
		
		// Site errors (400-415)
      public static readonly SiteLibErrorCode1 MALFORMED_ACURL = new SiteLibErrorCode1(400, "The Access Client URL passed in could not be resolved to a valid URL");
      /// <summary>
      /// Codes in this class start at 400. The suffix of each code type matches the number of
      /// message placeholders, for example Code1 takes one {0}. Numbers 403 and 432 to 434 are not
      /// used.
      /// </summary>
      public static readonly SiteLibErrorCode1 SITE_ALREADY_EXISTS = new SiteLibErrorCode1(401, "The site at {0} already exists on this machine");
      /// <summary>
      /// Used on uninstall when the site named in the root configuration is not where it was
      /// expected; its one argument fills the parentheses in the message.
      /// </summary>
      public static readonly SiteLibErrorCode1 SITE_NOT_FOUND = new SiteLibErrorCode1(402, "The site configured in root ({0}) was not in the expected location for uninstall");
      /// <summary>
      /// Cancellation is reported with an error code like any other failure.
      /// </summary>
      public static readonly SiteLibErrorCode0 CANCELLED = new SiteLibErrorCode0(404, "The install was cancelled by the user");
      /// <summary>
      /// Its one argument is the path that is already inside another site.
      /// </summary>
      public static readonly SiteLibErrorCode1 SITE_WITHIN_SITE_ERROR = new SiteLibErrorCode1(405, "{0} is already contained within another site (  - use nested sites tool to create nested sites)");
      /// <summary>
      /// A help argument on the command line is represented as an error code, so showing help and
      /// stopping goes through the same exception path as a failure.
      /// </summary>
      public static readonly SiteLibErrorCodeS SETUP_DISPLAY_HELP_AND_QUIT = new SiteLibErrorCodeS(406, "Help argument specified on command line");
      /// <summary>
      /// Unlike 402, this code covers a root default website configuration that has changed since
      /// install.
      /// </summary>
      public static readonly SiteLibErrorCode1 CANNOT_UNINSTALL_SITE_IN_ROOT = new SiteLibErrorCode1(407, "Uninstall cannot continue because the root default website configuration has changed ({0})");
      public static readonly SiteLibErrorCodeS ALREADY_UNINSTALLED = new SiteLibErrorCodeS(408, "This version of {0} is not installed at the specified site");
      public static readonly SiteLibErrorCode0 UNPACK_OPTION_ERROR = new SiteLibErrorCode0(409, "The unpack-only option cannot be instantiated");
      /// <summary>
      /// Together with 411 and 412, these ADFS address codes close the site group, leaving 413-415
      /// free within that range.
      /// </summary>
      public static readonly SiteLibErrorCode1 MALFORMED_ADFS_SERVICE_URL = new SiteLibErrorCode1(410, "The ADFS service URL passed in could not be resolved to a valid URL");
      public static readonly SiteLibErrorCode1 MALFORMED_ADFS_RETURN_URL = new SiteLibErrorCode1(411, "The ADFS return URL passed in could not be resolved to a valid URL");
      public static readonly SiteLibErrorCode1 MALFORMED_ADFS_COOKIE_PATH = new SiteLibErrorCode1(412, "The ADFS cookie path passed in could not be resolved to a valid URL");
		
		// Install errors (416-450)
      public static readonly SiteLibErrorCode3 MSI_INSTALLATION_FAILED = new SiteLibErrorCode3(416, "MSI installation failed for {0}. Undo required: {1}. Reboot required? {2}");
      /// <summary>
      /// The first argument names the product that was found and the second its Product Code; 418
      /// follows the same order with the UpgradeCode.
      /// </summary>
      public static readonly SiteLibErrorCode2 PRODUCT_CODE_CLASH = new SiteLibErrorCode2(417, "Found install of {0} with Product Code {1} with unexpected version definition");
      public static readonly SiteLibErrorCode2 UPGRADE_CODE_CLASH = new SiteLibErrorCode2(418, "Found install of {0} with UpgradeCode {1} with unexpected product codes");
      /// <summary>
      /// NTUtil.handleError raises this code with one argument. That argument is the quoted process
      /// message followed by a line giving the command and its arguments.
      /// </summary>
      public static readonly SiteLibErrorCode1 EXEC_FAILED = new SiteLibErrorCode1(419, "Execution failed: {0}");
      /// <summary>
      /// Codes 420-422 cover configuration file backup, upgrade and copy. Only the copy code takes
      /// a source, a destination and a reason.
      /// </summary>
      public static readonly SiteLibErrorCode1 CONF_BACKUP_FAILED = new SiteLibErrorCode1(420, "Backup of configuration file failed: {0}");
      public static readonly SiteLibErrorCode1 CONF_UPGRADE_FAILED = new SiteLibErrorCode1(421, "Upgrade of configuration file failed: {0}");
      public static readonly SiteLibErrorCode3 CONF_COPY_FAILED = new SiteLibErrorCode3(422, "Configuration copy failed from {0} to {1}: {2}");
      public static readonly SiteLibErrorCode1 EVENT_SOURCE_CREATE_FAILED = new SiteLibErrorCode1(423, "Creation of the Windows event log source for the site failed: {0}");
      /// <summary>
      /// 424 reports a problem found in the registry, while 425 reports a failure to change it.
      /// </summary>
      public static readonly SiteLibErrorCode1 REGISTRY_CORRUPT = new SiteLibErrorCode1(424, "A problem has been encountered with the registry: {0}");
      public static readonly SiteLibErrorCode1 CANNOT_UPDATE_REGISTRY = new SiteLibErrorCode1(425, "Unable to modify the registry: {0}");
      public static readonly SiteLibErrorCode2 CANNOT_READ_WI_CONF = new SiteLibErrorCode2(426, "WI configuration file at {0} could not be read: {1}");
      /// <summary>
      /// Its one argument describes why the ASC launch failed.
      /// </summary>
      public static readonly SiteLibErrorCode1 ASC_LAUNCH_FAILED = new SiteLibErrorCode1(427, "ASC launch failed: {0}");
      /// <summary>
      /// The message has two placeholders, but the type is a one-parameter code.
      /// </summary>
      public static readonly SiteLibErrorCode1 SITE_CREATION_FAILED = new SiteLibErrorCode1(428, "Site creation failed: {0} for {1}");
      /// <summary>
      /// From here the codes take no arguments, so they are raised through the single-code
      /// constructor.
      /// </summary>
      public static readonly SiteLibErrorCode0 CANNOT_LOCATE_OLD_SITE = new SiteLibErrorCode0(429, "Unable to locate the site being upgraded");
      public static readonly SiteLibErrorCode0 INSUFFICIENT_PRIVILEGES = new SiteLibErrorCode0(430, "Insufficient user privileges");
      public static readonly SiteLibErrorCode0 ADMIN_CONSOLE_NOT_FOUND = new SiteLibErrorCode0(431, "Administration console not found");
      /// <summary>
      /// Numbering resumes at 435 after 431, skipping 432-434.
      /// </summary>
      public static readonly SiteLibErrorCode1 CANNOT_MOVE_SITE_FROM_ROOT = new SiteLibErrorCode1(435, "{0} is in the default website so cannot be moved");
      /// <summary>
      /// MSI failure has three codes. 416 adds undo and reboot details, while 436 and 441 share the
      /// short message but have different code types.
      /// </summary>
      public static readonly SiteLibErrorCodeS MSI_INSTALLATION_FAILED_SILENT = new SiteLibErrorCodeS(436, "MSI installation failed for {0}");
      /// <summary>
      /// Codes 437-439 are prerequisite checks on IIS, ASP.NET and 64-bit ASP.NET support.
      /// </summary>
      public static readonly SiteLibErrorCode0 IIS_NOT_INSTALLED = new SiteLibErrorCode0(437, "IIS does not seem to be installed on this machine");
      public static readonly SiteLibErrorCode0 ASPDOTNET_NOT_INSTALLED = new SiteLibErrorCode0(438, "ASP.NET does not seem to be installed on this machine");
      public static readonly SiteLibErrorCode0 ASPDOTNET_X64_NOT_SUPPORTED = new SiteLibErrorCode0(439, "ASP.NET is installed, but does not support 64-bit");
      public static readonly SiteLibErrorCode0 REMOTE_SITE_TOOL_FAILED = new SiteLibErrorCode0(440, "Remote Sites Tool failed to run");
      public static readonly SiteLibErrorCode1 MSI_INSTALLATION_FAILED2 = new SiteLibErrorCode1(441, "MSI installation failed for {0}");
      public static readonly SiteLibErrorCode0 NO_IIS_6_COMPATIBILITY = new SiteLibErrorCode0(442, "IIS 6 Metabase Compatibility is not installed on this machine");
      public static readonly SiteLibErrorCode0 INSUFFICIENT_INSTALL_PRIVILEGES = new SiteLibErrorCode0(443, "Insufficient privileges to install server software");
      /// <summary>
      /// The first argument is the directory and the second the reason its permissions could not be
      /// set.
      /// </summary>
      public static readonly SiteLibErrorCode2 FILE_SECURING_FAILED = new SiteLibErrorCode2(444, "Attempt to set permissions on the directory {0} failed: {1}");
      /// <summary>
      /// The three arguments are, in order, what was being set up, where, and the failure.
      /// </summary>
      public static readonly SiteLibErrorCode3 IIS_SETUP_FAILED = new SiteLibErrorCode3(445, "Setup failed for {0} at {1} with {2}");
      public static readonly SiteLibErrorCode1 INVALID_IIS_LOCATION = new SiteLibErrorCode1(446, "There is no IIS configuration at {0}");
      public static readonly SiteLibErrorCode0 IIS_NO_ADFS = new SiteLibErrorCode0(447, "Web Interface can only perform ADFS service integration on Internet Information Services 7");
      public static readonly SiteLibErrorCode1 IIS_MODE_SWITCH_FAILED = new SiteLibErrorCode1(448, "IIS 7 Mode switch failed {0}");
      public static readonly SiteLibErrorCode1 FAILED_TO_ENABLE_ASPNET = new SiteLibErrorCode1(449, "Failed to enable ASP.NET feature due to {0}");
      /// <summary>
      /// 450 is the last number in the install group.
      /// </summary>
      public static readonly SiteLibErrorCode0 NO_SSL_BINDING = new SiteLibErrorCode0(450, "There are no SSL bindings found on this server");
		
		// //////////////////////////////////////////////////
		// constructors
		// //////////////////////////////////////////////////
		public NTSiteLibException(SiteLibErrorCode0 errType):base(errType)
		{
        }
		/// <summary>
		/// One constructor for each code type, so that the argument count matches that code type.
		/// </summary>
		public NTSiteLibException(SiteLibErrorCode1 errType, System.String errParam):base(errType, errParam)
		{
        }
		/// <summary>
		/// Passes both strings to the base in the same order, so errParam1 fills {0} and errParam2
		/// fills {1}.
		/// </summary>
		public NTSiteLibException(SiteLibErrorCode2 errType, System.String errParam1, System.String errParam2):base(errType, errParam1, errParam2)
		{
        }
		/// <summary>
		/// Passes three strings in order to match a three-placeholder code such as 416 or 445.
		/// </summary>
		public NTSiteLibException(SiteLibErrorCode3 errType, System.String errParam1, System.String errParam2, System.String errParam3):base(errType, errParam1, errParam2, errParam3)
		{
        }
		/// <summary>
		/// Like the Code0 overload, this takes no message arguments.
		/// </summary>
		public NTSiteLibException(SiteLibErrorCodeS errType):base(errType)
		{
        }
		
		/// <summary>
		/// Hides the inherited method with new, so the call that runs depends on the static type
		/// used.
		/// </summary>
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object  MemberwiseClone()
		{
			// The result of this clone call is not used; only the shallow copy below is returned.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// Returns a shallow field-by-field copy of this exception.
			return base.MemberwiseClone();
		}
	}
}
