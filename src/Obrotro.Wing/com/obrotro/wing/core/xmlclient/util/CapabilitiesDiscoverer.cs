using System.Collections;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.util;
using com.obrotro.wing.core.xmlclient.transactions.nfuse;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.mpssource;

namespace com.obrotro.wing.core.xmlclient.util {
	/// <summary>
	/// Static helper that asks a service for its capabilities once and caches the result on the
	/// service object; the private constructor prevents instantiation.
	/// </summary>
	public class CapabilitiesDiscoverer  {
		private CapabilitiesDiscoverer()  
		{
		}

		/**
		 * Discovers the capabilities of the service represented by the provided <code>MPSService</code> object.
		 *
		 * @param mpsService  provides access to the service to which the capabilities request should be sent.
		 *                    This parameter must not be null.
		 * @param ioConfig  the IO configuration to use when performing the request.
		 *                  This parameter must not be null.
		 * @param accessToken  the access token, used for communication over a security gateway. 
		 * Can be <CODE>null</CODE>.
		 *
		 * @return a list of all discovered capabilities.
		 *
		 * @throws WireException if a problem occurred while communicating with the target XMLService.
		 * @throws TransactionStatusException if the request transaction ended unsuccessfully.
		 */
		public static java.util.List discoverCapabilities(MPSService mpsService, IOConfig ioConfig, AccessToken accessToken) 
		{
			java.util.List capabilities = null;
			// A cached list is returned as is, so a service marked as discovered never triggers a
			// second request.
			if (mpsService.capabilitiesDiscovered())
			{
				// Do not re-discover capabilities
				capabilities = mpsService.getCapabilities();
			}
			else 
			{
				// Starts empty so that a server rejecting the request still leaves a non-null,
				// empty list to cache and return.
				capabilities = new java.util.ArrayList();
				try
				{
					CapabilitiesTransaction ct = new CapabilitiesTransaction(ioConfig, mpsService, accessToken);
					ct.Transact();
					java.util.List discoveredCaps = ct.getCapabilities();

					// Add the currently supported capabilities to the set of capabilities
					// to be returned.
					if (discoveredCaps != null)
					{
						// Iterate through all discovered capabilities, comparing to the 
						// set of currently supported capabilities         
						IEnumerator it = discoveredCaps.GetEnumerator();
						while (it.MoveNext())
						{
							// Capability names the client does not recognise parse to null and are
							// dropped, so the result only holds known types.
							MPSServiceCapabilityType type = MPSServiceCapabilityType.parse(it.Current.ToString());
							if (type != null)
							{
								capabilities.add(type);
							}
						} // end while
					} // end if (discoveredCaps != null)
				}
				catch (WireException x) 
				{
					if (Trace.enabled("Network"))  
					{
						Trace.trace(typeof(CapabilitiesDiscoverer), "getCapabilities - WireException: " + x.Message, x);
					}

					// These two errors are read as the server not knowing the request, so
					// discovery counts as successful with no capabilities and the empty list is
					// cached.
					if (x.isEqual("HttpErrorPacket405") || x.isEqual("CharlotteErrorBadRequest"))
					{
						// These may indicate that the server does not support the CapabilitiesRequest.  In this
						// situation, we assume that the server supports no capabilities.
					}
					else 
					{
						// Any other wire error propagates before setCapabilities runs, so nothing
						// is cached and a later call will try again.
						throw;
					}
				}
				// Reached after success or a tolerated error; either way later calls return this
				// list without contacting the server.
				mpsService.setCapabilities(capabilities);
			}
			return capabilities;
		} 

		/**
		 * Discovers the capabilities of the service represented by the provided <code>MPSService</code> object.
		 *
		 * @param mpsService  provides access to the service to which the capabilities request should be sent.
		 *                    This parameter must not be null.
		 * @param ioConfig  the IO configuration to use when performing the request.
		 *                   This parameter must not be null.
		 *
		 * @return a list of all discovered capabilities.
		 *
		 * @throws WireException if a problem occurred while communicating with the target XMLService.
		 * @throws TransactionStatusException if the request transaction ended unsuccessfully.
		 */
		public static java.util.List discoverCapabilities(MPSService mpsService, IOConfig ioConfig) 
		{
		    // A null access token means no security gateway is used.
		    return discoverCapabilities(mpsService, ioConfig, null); 
		} 
	}
}
