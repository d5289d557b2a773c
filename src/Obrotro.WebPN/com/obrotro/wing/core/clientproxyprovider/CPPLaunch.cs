namespace com.obrotro.wing.core.clientproxyprovider
{
	using com.obrotro.wing;
	using com.obrotro.wing.core;
	using com.obrotro.wing.core.mpssource;
	using com.obrotro.wing.types;
	using com.obrotro.wing.config;

	/// <summary>
	/// CPPLaunch is a decorator class for the ClientProxyProvider
	/// </summary>
	public class CPPLaunch : MPSLaunch
	{
        private MPSLaunch mpslaunch;
        private ClientProxyPolicy policy;
        private GlobalConfiguration globalConf;

		/*
		* method constructor
		* @param MPSLaunch, ClientProxyPolicy, GlobalConfiguration; none of them may be null.
		*/
		public CPPLaunch( MPSLaunch m, ClientProxyPolicy p, GlobalConfiguration g )
		{
            if (m == null || p == null || g == null)
                throw new java.lang.IllegalArgumentException("CPPLaunch: constructor cannot have null argument");
            this.mpslaunch = m;
            this.policy = p;
            this.globalConf = g;
		}

		/**
		 * launch return a CommonAppLaunchInfo object on success, or null on failure.
		 * @param HashMap consisting of name-value attribute pairs
		 * @param env
		 * @param appLaunchParams Application launch parameters
		 * @return CommonAppLaunchInfo
		 * @exception AccessTokenException
		 * @exception SourceIOException
		 * @exception ResourceUseException
		 */
		public virtual CommonAppLaunchInfo launch(java.util.HashMap @params, Context env, AppLaunchParams appLaunchParams)
		{
			if (env == null)
			{
				throw new java.lang.IllegalArgumentException("CPPLaunch: attempting to launch with null user context");
			}
			// The wrapped launch always runs first. A null policy address still evaluates, and the
			// launch info is returned even when no proxy is set.
			CommonAppLaunchInfo launchInfo = mpslaunch.launch(@params, env, appLaunchParams);
			// The global setting decides whether a device-supplied address may be used. A null
			// address reaches the policy as a null string.
			Address ip = env.getClientDeviceInfo().getAddress(globalConf.getTrustClientSuppliedAddresses());

            // EVALUATE
            ProxySpecification prox = policy.evaluate(ip == null ? null : ip.ToString());

			// For now, Secure Gateway-based launches only return launch html files
			// Therefore, the only ICA clients that can support this feature are the 
            //    Java Client and PN Agent plugin (since the mime-type of .ica file0s 
            //    is different for each of these launch methods).
			if (appLaunchParams.getLaunchClientType().getAppAccessMethod() == AppAccessMethod.REMOTE)
			{
				// This requires the REMOTE launch info to be an AppLaunchInfo. Any other
				// CommonAppLaunchInfo throws at the cast, and a null one throws on the next line.
				AppLaunchInfo ailaunchInfo= (AppLaunchInfo) launchInfo; // down cast
				ailaunchInfo.setNetworkProxy(prox);
			}
            return launchInfo;
		}
	}
}
