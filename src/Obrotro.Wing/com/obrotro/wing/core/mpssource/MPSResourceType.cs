/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	* A WING resource type is a string, it denotes types of objects on which behavior can be invoked.
	* We could even make it into an enumeration but they are not the same thing 
	* (WING resources can always have additional types); we couldn't do an exhaustive
	* switch, we'd still have to do the default: case
	*/
	public sealed class MPSResourceType
	{

	  /// <summary>
	  /// Each type shares the "Obrotro.MPS." prefix; a resource may carry types beyond these, so
	  /// callers still need a default case.
	  /// </summary>
	  public const string APPLICATION = "Obrotro.MPS.Application";
	  public const string DOCUMENT = "Obrotro.MPS.Document";
	  public const string SESSION = "Obrotro.MPS.Session";
	  public const string CURRENT_SESSIONS = "Obrotro.MPS.CurrentSessions";
	  public const string DESKTOP = "Obrotro.MPS.Desktop";

	  /// <summary>
	  /// Never instantiated; only the constants are used.
	  /// </summary>
	  private MPSResourceType()
	  {
	  }
	}
}
