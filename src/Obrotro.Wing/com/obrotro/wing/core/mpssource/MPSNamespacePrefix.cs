/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	* A collection of namespace prefixes, used to differentiate between the different
	* types of WING resource these names appear on
	*/
	public sealed class MPSNamespacePrefix
	{

	  /**
	   * Prefix for all application-related namespace names 
	   */
	  
	  public static readonly string APP = "Obrotro.MPS.App:";

	  
	  public static readonly string DOC = "Obrotro.MPS.Doc:";

	  
	  public static readonly string SESSION = "Obrotro.MPS.Session:";

	  
	  public static readonly string CURRENT_SESSIONS = "Obrotro.MPS.CurrentSessions:";

	  
	  public static readonly string DESKTOP = "Obrotro.MPS.Desktop:";

	  /// <summary>
	  /// Private constructor keeps this a pure holder of prefixes.
	  /// </summary>
	  private MPSNamespacePrefix()
	  {
	  }
	}
}
