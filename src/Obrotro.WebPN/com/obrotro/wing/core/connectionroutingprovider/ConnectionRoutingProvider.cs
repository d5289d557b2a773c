/*
 * Sits over a source provider. findResources forwards the query, then replaces each resource's
 * "Obrotro.MPS.Launch" behavior with a CRPLaunch that wraps it. All the wrappers share this
 * instance's policy, configuration and single STA client. That client is built in the constructor
 * from the global network settings and is released by dispose.
 */
namespace com.obrotro.wing.core.connectionroutingprovider{
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.mpssource;
using com.ms.vjsharp.cor;
using com.obrotro.wing.types;
[JavaInterfaces("1;com/obrotro/wing/core/Transformer;")]
public class ConnectionRoutingProvider : Transformer {

    private const string DESCRIPTION = "Connection Routing Transformer";

    private Provider provider;
    private ConnectionRoutingPolicy policy;
    private GlobalConfiguration globalConf;
    private STAClient staclient;

    public ConnectionRoutingProvider(Provider p, ConnectionRoutingPolicy crp, GlobalConfiguration gc, StaticEnvironmentAdaptor env) {
        if ((p == null) ||
            (crp == null) ||
            (gc == null))
        {
            throw new java.lang.IllegalArgumentException("ConnectionRoutingProvider: Argument cannot be null");
        }
        
        provider = p;
        policy = crp;
        globalConf = gc;

        // The environment adaptor is not null-checked here; it is passed into both the IO settings
        // and the STA client.
        IOConfig config = new IOConfig(gc.getNetworkTimeoutMillis(),
                                       gc.getNetworkRetries(),
                                       gc.getSocketPooling(),
                                       gc.getNumberOfPooledSockets(),
                                       env);

        staclient = new STAClientImpl(config, env);
    }
    
    [JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/SourceIOException;")]
    public virtual QueryResult findResources(Query query, Context env)  {

        QueryResult result = provider.findResources(query, env);
        // Resources are modified in place and the same result object is returned.
        Resource[] resheap = result.getResources();

        for (int i = 0; i < resheap.Length; ++i) {
	        Resource current = resheap[i];
	        // The behavior under this key must be an MPSLaunch or the cast fails; resources
	        // without it are left unchanged.
	        MPSLaunch mpslaunch = (MPSLaunch) current.getBehavior("Obrotro.MPS.Launch");
	
	        if (mpslaunch != null) {
	            current.setBehavior("Obrotro.MPS.Launch", new CRPLaunch(mpslaunch, policy, globalConf, staclient));
	        }
        }
        return result;
    }
    
    public virtual Provider getSource() {
        return provider;
    }

    public virtual void  setSource(Provider value)
    {
        if ((value == null))
        {
            throw new java.lang.IllegalArgumentException("Source provider must be non-null");
        }
        provider = value;
    }
    
    public virtual string getComponentDescription() {
        return DESCRIPTION;
    }
    
    public virtual int getComponentVersionMajor() {
        return 3;
    }
    
    public virtual int getComponentVersionMinor() {
        return 1;
    }
    
    public virtual long getComponentRevision() {
        return 0;
    }
    
    public virtual string getComponentVendor() {
        return "Obrotro Systems Inc.";
    }
    
    public virtual Component[] getChildComponents() {
        const int CHILD_COMPONENTS = 1;
        
        Component[] cmpheap = new Component[CHILD_COMPONENTS];
        cmpheap[0] = provider;
        return cmpheap;
    }
    
    /// <summary>
    /// Clearing the field makes a second call do nothing, but a later findResources that meets a
    /// launch behavior would hand CRPLaunch a null client, which its constructor rejects.
    /// </summary>
    public virtual void  dispose() {
        if (staclient != null) {
            staclient.dispose();
            staclient = null;
        }
    }
}
}
