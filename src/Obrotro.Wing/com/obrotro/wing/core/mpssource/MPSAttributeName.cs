/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/

using System;

using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	/// <summary>
	/// Attribute names used as keys on resources; each value is the literal key, so renaming a
	/// value breaks matching against resources that already use it.
	/// </summary>
	public sealed class MPSAttributeName
	{
	
    /// <summary>
    /// Every name shares the "Obrotro.MPS." prefix, which keeps these keys apart from attributes
    /// of other sources.
    /// </summary>
    public const string APP_DISPLAY_SIZE = "Obrotro.MPS.AppDisplaySize";
	
	
    public const string COLOR_DEPTH = "Obrotro.MPS.ColorDepth";
	
	
    public const string AUDIO_QUALITY = "Obrotro.MPS.AudioQuality";
	
	
    public const string ENCRYPTION = "Obrotro.MPS.Encryption";
	
	
    public const string SHOW_ON_DESKTOP = "Obrotro.MPS.ShowOnDesktop";
	
	
    /// <summary>
    /// The three start menu keys share the "Obrotro.MPS.StartMenu." stem; Show, Root and Path are
    /// read as separate attributes.
    /// </summary>
    public const string START_MENU_SHOW = "Obrotro.MPS.StartMenu.Show";
	
	
    public const string START_MENU_ROOT = "Obrotro.MPS.StartMenu.Root";
	
	
    public const string START_MENU_PATH = "Obrotro.MPS.StartMenu.Path";
	
	
    public const string PUBLISHER_NAME = "Obrotro.MPS.PublisherName";
	
	
    public const string SSL_ENABLED = "Obrotro.MPS.SSLEnabled";
	
	
    public const string REMOTE_ACCESS_ENABLED = "Obrotro.MPS.RemoteAccessEnabled";
	
	
    public const string COOKIES = "Obrotro.MPS.Cookies";
	
	
    public const string HOST_ID = "Obrotro.MPS.HostId";
	
	
    /// <summary>
    /// Dotted suffix on HOST_ID, so the type is a separate attribute from the id itself.
    /// </summary>
    public const string HOST_ID_TYPE = "Obrotro.MPS.HostId.Type";
	
	
    public const string SESSION_ID = "Obrotro.MPS.SessionId";
	
	
    public const string SESSION_STATE = "Obrotro.MPS.SessionState";
	
	
    public const string PLAYS_MIME_TYPE = "Obrotro.MPS.PlaysMIMEType";
	
	
    public const string PLAYS_FILE_EXTENSION = "Obrotro.MPS.PlaysFileExtension";
	
	
    public const string PLAYS_FILE_TYPE = "Obrotro.MPS.PlaysFileType";
	
	
    public const string APP_IS_DESKTOP = "Obrotro.MPS.AppIsDesktop";
	
	
    public const string FOLDER_HAS_DESKTOP = "Obrotro.MPS.FolderHasDesktop";

	/**
	* An MPS-specific attribute that can be attached to application and folder resources. It is defined
	* as a 32bit signed integer.
	*/
    public const string SEQUENCE_NUMBER = "Obrotro.MPS.SequenceNumber";

	/**
	* A URI in the urn:oid form giving the server type.
	*/
    public const string SERVER_TYPE = "Obrotro.MPS.ServerType";

	/**
	* This attribute if present tells us whether to do an access client ICA launch.
	*
	*/
    public const string ACCESS_CLIENT = "Obrotro.MPS.AccessClient";

	/**
	* The initial application to use when launching or reconnecting to a desktop.
	*
	* It is either empty, or a WING resource ID (v1.5 specific)
	*/
    public const string RADE_INITIAL_APP = "Obrotro.MPS.RadeInitialApp";

	/**
	* These are extra arguments that should be put onto the ICA file when using the RADE 
	* SSO launch methods.
	*/
    public const string RADE_EXTRA_CMD_LINE = "Obrotro.MPS.RadeExtraCmdLine";

	/**
	* The safer level to apply to a RADE launch.
	*/
    public const string RADE_RUN_SAFER_LEVEL = "Obrotro.MPS.RadeRunSaferLevel";

    /// <summary>
    /// Grouped with the other RADE launch attributes under the "Obrotro.MPS.Rade" stem.
    /// </summary>
    public const string RADE_OFFLINE_MODE = "Obrotro.MPS.RadeOfflineMode";
	
	/**
	* This attribute if present on the SCD should give the type of licensing 
	* applied to an application
	*/
    public const string RADE_LICENSE_TYPE = "Obrotro.MPS.RadeLicenseType";

	/**
	* This attribute if present will determine whether the power off methods should be
	* available for this particular desktop.
	*/
    public const string DESKTOP_CAN_POWER_OFF = "Obrotro.MPS.DesktopCanPowerOff";

	  /// <summary>
	  /// Private constructor so this holder of constants is never instantiated.
	  /// </summary>
	  private MPSAttributeName()
	  {
	  }
    }
}
