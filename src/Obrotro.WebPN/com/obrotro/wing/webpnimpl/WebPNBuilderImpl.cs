/*
 * Builds WebPN instances and the user contexts that go with them. The first createWebPN overload
 * builds an engine from a Configuration. It checks that at least one MPS farm is configured, loads
 * the provider chain XML from the environment or a bundled default, and passes factory parameter
 * maps from the property map to Support.buildEngine. The second overload wraps an existing
 * Provider engine and finds its sources by walking its component graph. Both overloads and the
 * user context factories hand the same property map instance to the objects they create, so the
 * factory parameter properties must be set before createWebPN is called.
 */
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.facadesupport;
using com.obrotro.wing.platform;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;
namespace com.obrotro.wing.webpnimpl {
    public class WebPNBuilderImpl : WebPNBuilder
    {
        /// <summary>
        /// Filled by setProperty. The builder itself reads only the keys
        /// Obrotro.MPSSourceFactoryParams, Obrotro.AggregatorFactoryParams and
        /// Obrotro.GlobalFactoryParams, each of which is cast to Map.
        /// </summary>
        private Map properties;
        private const string RESBUNDLE = "webpnimpl_strings";
        private const string STR_MSGKEY_NO_FARMS_CONFIGURED = "WebPNBuilder.Config.Log.NoFarms";
        private const string STR_MSGKEY_CONFIG_PARSE_ERROR = "WebPNBuilder.Config.Log.ConfigParseError";
        private const string STR_MSGKEY_SYSTEM_ERROR = "WebPNBuilder.Config.Log.SystemError";
        
        public WebPNBuilderImpl() {
            this.properties = new HashMap(10);
        } //WebPNBuilderImpl
        
        [JavaThrownExceptions("1;com/obrotro/wing/config/ConfigurationException;")]
        public override WebPN createWebPN(Configuration config, StaticEnvironmentAdaptor env) {
            if (null == config) {
                throw new IllegalArgumentException("Configuration must be non-null");
            }
            if (null == env) {
                throw new IllegalArgumentException("Environment Adaptor must be non-null");
            }
            // A configuration with no MPS farms is rejected before any provider chain XML is read
            // or any engine is built.
            var num = config.getMPSFarmConfigs().size();
            if (num < 1) {
                throw new ConfigurationException(
                    new LocalizableString(
                        env.getResourceBundleFactory("webpnimpl_strings"),
                        "WebPNBuilder.Config.Log.NoFarms")
                    );
            }
            // Throws ConfigurationException if the chain XML cannot be read or parsed, so nothing
            // below runs in that case.
            var providerChainBuilder = this.getProviderChainBuilder(env);
            // The three factory parameter maps are read from the property map at this moment; a
            // key that was never set gives null here.
            var buildEngineRetVal = Support.buildEngine(config,
                env,
                providerChainBuilder,
                this.getAggregatorFactoryParams(),
                this.getMPSSourceFactoryParams(),
                this.getGlobalFactoryParams());
            var webPNImpl = new WebPNImpl(env,
                buildEngineRetVal.engine,
                buildEngineRetVal.sources,
                properties);
            // Only this overload copies the global multi-farm authentication mode; the Component
            // overload leaves WebPNImpl at its default mode.
            webPNImpl.setMultiFarmAuthMode(config.getGlobalConfig().getMultiFarmAuthenticationMode());
            return webPNImpl;
        } //createWebPN
        
        [JavaThrownExceptions("1;com/obrotro/wing/config/ConfigurationException;")]
        private ProviderChainBuilder getProviderChainBuilder(StaticEnvironmentAdaptor env) {
            InputStream inputStream = null;
            // An IOException from the environment is swallowed, so a configured chain file that is
            // missing or unreadable is not an error; the null stream falls through to the bundled
            // default.
            try {
                inputStream = env.getResourceStream("Config", "/WINGProviderChainConfig.xml");
            }
            catch (IOException _) {}
            if (null == inputStream) {
                // Fallback to the default chain configuration that ships beside this class.
                inputStream = Platform.getClassResourceStream(Class.FromType(typeof (WebPNBuilderImpl)),
                    "/DefaultWINGProviderChainConfig.xml");
            }
            ProviderChainBuilder providerChainBuilder = null;
            try {
                providerChainBuilder = new ProviderChainBuilder(inputStream);
            }
            catch (IOException ioe) {
                var resourceBundleFactory = env.getResourceBundleFactory("webpnimpl_strings");
                var key = "WebPNBuilder.Config.Log.SystemError";
                object[] args = new object[2];
                args[0] = new LocalizableString(env.getResourceBundleFactory("webpnimpl_strings"),
                    "WebPNBuilder.Config.Log.ConfigParseError");
                args[1] = ioe.getLocalizedMessage();
                throw new ConfigurationException(new LocalizableString(resourceBundleFactory, key, args));
            }
            return providerChainBuilder;
        } //getProviderChainBuilder
        
        public override WebPN createWebPN(Component engine, StaticEnvironmentAdaptor env) {
            if (null == engine) {
                throw new IllegalArgumentException("engine must be non-null");
            }
            // Only a Provider can serve as the WebPNImpl engine, so any other component is refused
            // before the graph walk.
            if (!(engine is Provider)) {
                throw new IllegalArgumentException("engine must be a provider");
            }
            if (null == env) {
                throw new IllegalArgumentException("env must be non-null");
            }
            // The sources are the Source nodes reachable from the engine, as collected by
            // FindSourcesVisitor.
            var sources = findSources(engine);
            return new WebPNImpl(env, (Provider)engine, sources, properties);
        } //createWebPN
        
        public override UserContext createInitialUserContext(WebPN webpn, UserEnvironmentAdaptor adaptor) {
            if (null == webpn) {
                throw new IllegalArgumentException("webpn must be non-null");
            }
            if (null == adaptor) {
                throw new IllegalArgumentException("adaptor must be non-null");
            }
            // The cast accepts only WebPN objects built as WebPNImpl; any other implementation
            // fails with a cast exception.
            var webPNImpl = (WebPNImpl)webpn;
            return new UserContextImpl(webPNImpl, adaptor, properties);
        } //createInitialUserContext
        
        public override UserContext recoverUserContext(WebPN webpn, UserEnvironmentAdaptor adaptor) {
            if (null == webpn) {
                throw new IllegalArgumentException("webpn must be non-null");
            }
            if (null == adaptor) {
                throw new IllegalArgumentException("adaptor must be non-null");
            }
            var webPNImpl = (WebPNImpl)webpn;
            var userContextImpl = new UserContextImpl(webPNImpl, adaptor, properties);
            // When the saved state cannot be restored the new context is dropped and null is
            // returned, so callers must check for null rather than expect an exception.
            return userContextImpl.tryToRecoverState() ? userContextImpl : null;
        } //recoverUserContext
        
        public override void setProperty(string name, object value) {
            properties.put(name, value);
        } //setProperty
        
        public override object getProperty(string name) {
            return properties.get(name);
        } //getProperty
        
        private Map getMPSSourceFactoryParams() {
            return (Map)getProperty("Obrotro.MPSSourceFactoryParams");
        } //getMPSSourceFactoryParams
        
        private Map getAggregatorFactoryParams() {
            return (Map)getProperty("Obrotro.AggregatorFactoryParams");
        } //getAggregatorFactoryParams
        
        private Map getGlobalFactoryParams() {
            return (Map)getProperty("Obrotro.GlobalFactoryParams");
        } //getGlobalFactoryParams
        
        /// <summary>
        /// Walks the graph from the given component and returns its Source nodes in the order the
        /// walker visits them, or an empty array if there are none.
        /// </summary>
        private static Source[] findSources(Component component) {
            var findSourcesVisitor = new FindSourcesVisitor();
            new ComponentGraphWalker(component).walk(findSourcesVisitor);
            return findSourcesVisitor.getResult();
        } //findSources
        
        [JavaInterfaces("1;com/obrotro/wing/ComponentGraphWalker+Visitor;")]
        [JavaFlags(58)]
        private sealed class FindSourcesVisitor : ComponentGraphWalker.Visitor
        {
            /// <summary>
            /// Grows on each visit and is not cleared by getResult, so one visitor instance
            /// collects for one walk.
            /// </summary>
            private List result;
            
            public bool visit(Component node) {
                if (node is Source) {
                    result.add(node);
                }
                // The answer is true for every node, Source or not, so the visitor adds no
                // condition of its own to the walk.
                return true;
            } //visit
            
            public Source[] getResult() {
                // The array is sized to the list, so toArray fills this array rather than
                // allocating another.
                var sources = new Source[result.size()];
                result.toArray(sources);
                return sources;
            } //getResult
            
            [JavaFlags(2)]
            public FindSourcesVisitor() {
                result = new ArrayList();
            } //WebPNBuilderImpl.FindSourcesVisitor
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            } //WebPNBuilderImpl.FindSourcesVisitor.MemberwiseClone
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            } //ToString
        } //WebPNBuilderImpl.FindSourcesVisitor
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //WebPNBuilderImpl.MemberwiseClone
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        } //ToString
    } //WebPNBuilderImpl
}
