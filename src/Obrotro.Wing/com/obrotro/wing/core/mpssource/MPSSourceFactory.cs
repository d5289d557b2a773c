/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	  /// <summary>
	  /// Builds one MPS source per farm from its configuration.
	  /// </summary>
	  public interface MPSSourceFactory
	  {
	    /// <summary>
	    /// Takes the farm's settings together with the global settings and a map of extra
	    /// parameters used to build the source.
	    /// </summary>
	    MPSSource createMPSSource (com.obrotro.wing.StaticEnvironmentAdaptor staticEnv,
				       com.obrotro.wing.config.MPSFarmConfig farmConfig,
				       com.obrotro.wing.config.GlobalConfiguration globalConfig,
				       java.util.Map @params);
	  }
}
