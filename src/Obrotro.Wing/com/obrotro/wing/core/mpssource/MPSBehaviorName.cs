/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	* The behavior names that are seen in WING resource objects coming into MPS
	*/
	public sealed class MPSBehaviorName
	{

	  /// <summary>
	  /// Behavior names are compared as exact strings, so these values must stay in step with the
	  /// resource types and behaviors seen on incoming resources.
	  /// </summary>
	  public const string LAUNCH = "Obrotro.MPS.Launch";
	  public const string SESSION_CONTROL = "Obrotro.MPS.SessionControl";
	  public const string DESKTOP_CONTROL = "Obrotro.MPS.DesktopControl";

	  /// <summary>
	  /// Never instantiated; only the constants are used.
	  /// </summary>
	  private MPSBehaviorName()
	  {
	  }
	}
}
