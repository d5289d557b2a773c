/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/

using System;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.@lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	 *
	 * The Launch behavior interface, which all launch behaviors expose.
	 * 
	 * Not all parameters will be used by all resources or launch parameters.
	 *
	 * When a host is defined in the DNS environment of MPS, the hostname should be used rather 
	 * than an IP. For example, the HostAddress should contain "host1.example" rather than
	 * "203.0.113.3" (assuming the farm has only one server)
	 *
	 * Note that when a host is NOT defined in the DNS environment, the address could be an IP
	 * address directly.
	 *
	 * If you wish to guarantee a specific address type, then you can use the AddressType parameter.
	 */
	
	public interface MPSLaunch : Behavior 
	{
		
		/**
		 * Provides the ICA File for a particular resource.
		 * 
		 *  @param params The parameters to be sent to the server: port numbers, alternate reachable addresses,
		 *  and in general any other launch-specific arguments should be sent in this map.
		 *
		 *   @param env The communication and security session in which the API call is taking place.
		 * 
		 *   @param appLaunchParams launch parameters specified by the launcher.
		 * 
		 *   @return  An ICA file which can be used to launch the desired application
		 *
		 *   @throws SourceIOException if the communication with the server breaks down
		 *   @throws AccessTokenException if the ticket and/or service or farm tokens are rejected by the WING source
		 *   @throws ResourceUseException if the resource cannot be used
		 */
		
		com.obrotro.wing.CommonAppLaunchInfo launch(java.util.HashMap @params, Context env, com.obrotro.wing.AppLaunchParams appLaunchParams);
	}

	/// <summary>
	/// Keys of the parameter map given to MPSLaunch.launch (net48 allows no constants in an
	/// interface).
	/// </summary>
	public sealed class MPSLaunchParameters
	{
		/**
		 * Tells the MPS that it should use an alternative address.
		 * Data type is a String, which can be "true" (case-insensitive) or absent.
		 * This key is meta-information, it affects the behavior of the method using it as a parameter
		 * but doesn't necessarily appear in the file that the MPS hands back.
		 */
		public const string USE_ALTERNATE = "UseAlternate";
		
		/**
		 * This indicates the type of address to use for the SCD.
		 */
		public const string ADDRESS_TYPE = "AddressType";
		
		/**
		 * This is telling MPS that it should NOT do load bias when choosing among
		 * several equivalent, valid candidates for launching the requested resource.
		 *
		 * As with USE_ALTERNATE, this key is meta-information.
		 */
		public const string NO_LOAD_BIAS = "NoLoadBias";

		private MPSLaunchParameters()
		{
		}
	}
}
