/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	* An MPS service: its connection configuration and the capabilities it supports.
	*/
	public interface MPSService
	{
	  /// <summary>
	  /// Connection settings for reaching this service.
	  /// </summary>
	  com.obrotro.wing.config.MPSConnectionConfig getConnectionConfig();

	  /// <summary>
	  /// False until capabilities are set; until then the capability list may not be meaningful.
	  /// </summary>
	  bool capabilitiesDiscovered();

	  java.util.List getCapabilities();

	  void setCapabilities(java.util.List capabilityList);

	  /// <summary>
	  /// Capabilities are compared as MPSServiceCapabilityType instances, such as those parse
	  /// returns.
	  /// </summary>
	  bool hasCapability(MPSServiceCapabilityType capability);

	}
}
