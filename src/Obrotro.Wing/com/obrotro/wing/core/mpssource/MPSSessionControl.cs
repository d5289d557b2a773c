/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
using com.ms.vjsharp.@lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	 * Session control interface which allows the client to either disconnect or
	 * log off any sessions associated with this resource.
	 */
	
	public interface MPSSessionControl : Behavior
	{
		
		/**
		 * Asks the source to disconnect any existing session associated with this resource
		 * without logging the session off.
		 *
		 * @return true if the disconnect succeeded, false otherwise.
		 * @throws SourceIOException if the communication with the server breaks down
		 * @throws AccessTokenException if the ticket and/or service or farm tokens are rejected by the WING source
		 */
		bool disconnectSessions(Context env);

		/**
		 * Logs all sessions associated with this resource off.
		 * 
		 * @return true if the logoff succeeded, false otherwise.
		 * @throws SourceIOException if the communication with the server breaks down
		 * @throws AccessTokenException if the ticket and/or service or farm tokens are rejected by the WING source
		 */
		bool logoffSessions(Context env);
		
	}
}
