/*
 * Builds a ConnectionRoutingProvider over the given source, reading its routing policy from the
 * params map under the "ConnectionRoutingPolicy" key.
 */
namespace com.obrotro.wing.core.connectionroutingprovider{
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using java.util;
//------------------------------------------------------------------------------
// Connection Routing Transformer factory.
//------------------------------------------------------------------------------

[JavaInterfaces("1;com/obrotro/wing/core/TransformerFactory;")]
    public class ConnectionRoutingProviderFactory : TransformerFactory {
    public ConnectionRoutingProviderFactory() {
        }
    
        public virtual Transformer createTransformer(StaticEnvironmentAdaptor staticEnv, Provider source, GlobalConfiguration globalConfig, Map @params) {
        // A missing key yields null, which the ConnectionRoutingProvider constructor rejects with
        // IllegalArgumentException; a value of another type fails this cast.
        ConnectionRoutingPolicy policy = (ConnectionRoutingPolicy)@params.get("ConnectionRoutingPolicy");
            return new ConnectionRoutingProvider(source, policy, globalConfig, staticEnv);
        }
    }
}
