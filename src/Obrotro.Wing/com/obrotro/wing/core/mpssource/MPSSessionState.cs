/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	* A collection of session state strings. 
	*
	* This type of an attribute is commonly used on session resources
	*/
	public class MPSSessionState
	{

	  /// <summary>
	  /// Values are compared as exact strings against the session state attribute.
	  /// </summary>
	  public const string ACTIVE = "Active";
	  public const string DISCONNECTED = "Disconnected";

	  /// <summary>
	  /// Never instantiated; only the constants are used.
	  /// </summary>
	  private MPSSessionState()
	  {
	  }
	}
}
