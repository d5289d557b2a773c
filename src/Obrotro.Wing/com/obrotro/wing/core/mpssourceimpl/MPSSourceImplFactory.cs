using System;
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;

namespace com.obrotro.wing.core.mpssourceimpl
{
	/// <summary> Factory Method for an MPSSource.
	/// 
	/// </summary>
	/// <exception cref="IllegalArgumentException">if the globalConfig or an MPSFarmConfig is null
	/// </exception>
	/// <exception cref="SourceConfigurationException">if the globalConfig and the MPSFarmConfig
	/// aren't compatible.  (e.g., no supporting thread manager is
	/// out there).
	/// 
	/// </exception>
    public sealed class MPSSourceImplFactory : MPSSourceFactory, SourceFactory
	{
        public MPSSourceImplFactory()
        {
        }
        public MPSSource createMPSSource(StaticEnvironmentAdaptor staticEnv, MPSFarmConfig farmConfig, GlobalConfiguration globalConfig, java.util.Map @params)
        {
            // A missing or unrecognised AppCacheType parameter falls back to SESSION.
            CacheType atype = CacheType.fromString((System.String)@params.get("AppCacheType"));
            if (atype == null)
            {
                atype = CacheType.SESSION;
            }
            return new MPSSourceImpl(farmConfig, globalConfig, staticEnv, atype);
        }
        public Source createSource(StaticEnvironmentAdaptor staticEnv, GlobalConfiguration globalConfig, java.util.Map @params)
        {
            // The farm config is taken from the parameter map; the cast fails if the entry holds
            // another type.
            MPSFarmConfig farmConfig = (MPSFarmConfig)@params.get("MPSFarmConfig");
            return createMPSSource(staticEnv, farmConfig, globalConfig, @params);
        }
	}
}
