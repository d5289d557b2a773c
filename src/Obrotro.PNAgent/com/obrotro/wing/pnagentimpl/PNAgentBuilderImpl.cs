/*
 * Builds a PNAgent service from a configuration and an environment adaptor. createService checks
 * its inputs, requires at least one MPS farm, loads a provider-chain configuration, and passes it
 * with three factory-parameter maps to Support.buildEngine. It then wraps the engine and sources
 * that come back in a PNAgentServiceImpl. The factory maps are read from the builder's name/value
 * properties, which also go to the service, so setProperty calls must come before createService
 * for their values to be seen.
 */
namespace com.obrotro.wing.pnagentimpl
{
	using System;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using com.obrotro.wing.pnagent;
	using com.obrotro.wing.util;
	using com.obrotro.wing.config;
	using com.obrotro.wing.facadesupport;
	using Platform = com.obrotro.wing.platform.Platform;

	public class PNAgentBuilderImpl : PNAgentBuilder
	{
		/// <summary>
		/// Holds the values from setProperty; createService hands this same map to the new service.
		/// </summary>
		private java.util.Map properties;
	
	    [JavaThrownExceptions("1;com/obrotro/wing/config/ConfigurationException;")]
	    public override PNAgentService createService(Configuration config, StaticEnvironmentAdaptor env)
	    {
	        if (config == null)
	        {
	            throw new java.lang.IllegalArgumentException("Configuration must be non-null");
	        }
	        if (env == null)
	        {
	            throw new java.lang.IllegalArgumentException("Environment Adaptor must be non-null");
	        }

	        // With zero configured MPS farms no engine is built, and a localized
	        // ConfigurationException is thrown instead.
	        int farmCount = config.getMPSFarmConfigs().size();
	        if (farmCount < 1)
	        {
	            throw new ConfigurationException(
	                new LocalizableString(env.getResourceBundleFactory(RESBUNDLE),
	                    STR_MSGKEY_NO_FARMS_CONFIGURED));
	        }

	        ProviderChainBuilder pcb = getProviderChainBuilder(env);
	        Support.BuildEngineRetVal bVal = Support.buildEngine(
	            config, env, pcb, getAggregatorFactoryParams(), getMPSSourceFactoryParams(), getGlobalFactoryParams());
	        PNAgentServiceImpl psi = new PNAgentServiceImpl(env, bVal.engine, bVal.sources, properties);
	        return psi;
	    }

	    
	    [JavaThrownExceptions("1;com/obrotro/wing/config/ConfigurationException;")]
	    private ProviderChainBuilder getProviderChainBuilder(StaticEnvironmentAdaptor env) 
	    {
	        // Get ProviderChainBuilder
	        java.io.InputStream configStream = null;
	        // Looks for the provider-chain config in the environment first. An IOException here is
	        // ignored, so a missing or unreadable resource falls through to the bundled default.
	        try
            {
	            configStream = env.getResourceStream("Config", "/WINGProviderChainConfig.xml");
	        } 
            catch (java.io.IOException) 
            {
	            // just throw it away and continue on to next try.
	        }
	        // Reached when the environment gave no stream or threw, and loads the default chain
	        // config shipped with this class.
	        if (configStream == null) 
            {
	            configStream = Platform.getClassResourceStream(java.lang.Class.FromType(typeof(PNAgentBuilderImpl)), 
	                "/DefaultWINGProviderChainConfig.xml");
	        }
	        ProviderChainBuilder pcb = null;

            try
            {
                pcb = new ProviderChainBuilder(configStream);
            } 
            catch (java.io.IOException e) 
            {
	            // The parse-error text and the exception's own localized message become the two
	            // arguments of the system-error message.
	            object[] str = new object[2];
	            str[0] = new LocalizableString(env.getResourceBundleFactory(RESBUNDLE), STR_MSGKEY_CONFIG_PARSE_ERROR);
                str[1] = e.getLocalizedMessage();
                throw new ConfigurationException(
	                new LocalizableString(env.getResourceBundleFactory(RESBUNDLE), STR_MSGKEY_SYSTEM_ERROR, str));
	        }
	        return pcb;
	    }
	    private java.util.Map getAggregatorFactoryParams() {
	        // Returns null when the key was never set; the cast throws if a non-Map value was
	        // stored under this name.
	        return (java.util.Map) getProperty("Obrotro.AggregatorFactoryParams");

	    }
	    private java.util.Map getMPSSourceFactoryParams() {
	        return (java.util.Map) getProperty("Obrotro.MPSSourceFactoryParams");
	    }
	    private java.util.Map getGlobalFactoryParams() {
	        return (java.util.Map) getProperty("Obrotro.GlobalFactoryParams");
	    }

		public PNAgentBuilderImpl() 
		{
			properties = new java.util.HashMap(10);
		}
		
		/// <summary>
		/// A repeated name replaces the earlier value, because the map keeps one value per key.
		/// </summary>
		public override void  setProperty(System.String name, System.Object value)
		{
			properties.put(name, value);
		}
		
		public override System.Object getProperty(System.String name)
		{
			return properties.get(name);
		}


		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]	
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return (System.Object) base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		
		/// <summary>
		/// Names the resource bundle behind every localized message this builder throws.
		/// </summary>
		private const String RESBUNDLE = "pnagentimpl_strings";
		private const String STR_MSGKEY_NO_FARMS_CONFIGURED = "PNAgentBuilder.Config.Log.NoFarms";
        private const System.String STR_MSGKEY_CONFIG_PARSE_ERROR = "PNAgentBuilder.Config.Log.ConfigParseError";
        private const System.String STR_MSGKEY_SYSTEM_ERROR = "PNAgentBuilder.Config.Log.SystemError";
	
	}
}
