using Trace = com.obrotro.wi.util.Trace;
namespace com.obrotro.wing.core.mpssourceimpl
{
	/// <summary> Performs operations on MPS Farm Sessions
	/// 
	/// </summary>
	public class MPSSessionControlImpl : com.obrotro.wing.core.mpssource.MPSSessionControl
	{
		
		/// <summary> Constructor
		/// 
		/// </summary>
		/// <param name="mpsSource">the current MPSSource
		/// </param>
		public MPSSessionControlImpl(MPSSourceImpl mpsSource)
		{
			this.mpsSource = mpsSource;
		}
		
		/// <summary> Disconnnect all disconnectable active sessions for a user</summary>
		/// <param name="env">the Context
		/// </param>
		/// <returns> true if the disconnect was successful; false if some sessions could
		/// not be disconnected
		/// </returns>
		/// <exception cref="com.obrotro.wing.SourceIOException">if there's a problem talking to Presentation Server.
		/// </exception>
		/// <exception cref="AccessTokenException">if there's a problem with the user's access token
		/// </exception>
		public virtual bool disconnectSessions(Context env)
		{
			// The token is looked up under this source's name, so a context holding tokens for
			// several farms supplies only the one for this farm.
			com.obrotro.authentication.tokens.AccessToken accessToken = env.getAccessToken(this.mpsSource.getName());
			if (accessToken == null)
				throw new com.obrotro.wing.AccessTokenRequiredException("Access token required for disconnect transaction", this.mpsSource.getName(), this.mpsSource);
			try
			{
				//SPECIAL-CASING FOR 334
				//This is a hack to get the icaclientname to override any client device handles if
				//specified as is done in MPSSource.findReconnectApps()
				bool useClientName = mpsSource.getGlobalConfig().getOverrideIcaClientname();
				// The facade decides how sessions are matched; the flag from global config only
				// tells it whether the ICA client name overrides client device handles.
				return mpsSource.getFarmFacade().disconnectSessions(env, accessToken, useClientName);
			}
			catch (com.obrotro.wing.core.xmlclient.types.TransactionStatusException e)
			{
				// A status that maps to an access-token problem is rethrown as that typed
				// exception; any other transaction failure becomes a SourceIOException so callers
				// see only the two documented exception kinds.
				com.obrotro.wing.AccessTokenException convException = com.obrotro.wing.core.xmlclient.util.AccessStatusConverter.convertToException(e, "Access token exception in disconnect transaction", accessToken, mpsSource.getName(), mpsSource, mpsSource);
				if (convException != null)
					throw convException;
				else
					throw new com.obrotro.wing.SourceIOException(e);
			}
		}
		
		/// <summary> Logoff all active sessions for a user</summary>
		/// <param name="env">the Context
		/// </param>
		/// <returns> true if the logoff was successful; false if some sessions could
		/// not be logged off
		/// </returns>
		/// <exception cref="com.obrotro.wing.SourceIOException">if there's a problem talking to Presentation Server.
		/// </exception>
		/// <exception cref="AccessTokenException">if there's a problem with the user's access token
		/// </exception>
		public virtual bool logoffSessions(Context env)
		{
			com.obrotro.authentication.tokens.AccessToken accessToken = env.getAccessToken(this.mpsSource.getName());
			if (accessToken == null)
				throw new com.obrotro.wing.AccessTokenRequiredException("Access token required for logoff transaction", this.mpsSource.getName(), this.mpsSource);
			try
			{
				//SPECIAL-CASING FOR 334
				//This is a hack to get the icaclientname to override any client device handles if
				//specified as is done in MPSSource.findReconnectApps()
				bool useClientName = mpsSource.getGlobalConfig().getOverrideIcaClientname();
				// Logoff uses the same client-name flag as disconnect, so both operations select
				// the same set of sessions for the user.
				return mpsSource.getFarmFacade().logoffSessions(env, accessToken, useClientName);
			}
			catch (com.obrotro.wing.core.xmlclient.types.TransactionStatusException e)
			{
				com.obrotro.wing.AccessTokenException convException = com.obrotro.wing.core.xmlclient.util.AccessStatusConverter.convertToException(e, "Access token exception in logoff transaction", accessToken, mpsSource.getName(), mpsSource, mpsSource);
				if (convException != null)
					throw convException;
				else
					throw new com.obrotro.wing.SourceIOException(e);
			}
		}
		
		private MPSSourceImpl mpsSource;
	}
}
