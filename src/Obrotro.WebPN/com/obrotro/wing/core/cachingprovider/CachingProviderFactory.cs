/*
 * Creates CachingProvider transformers around the given source, taking the cache location from the
 * "CacheType" entry of the params map; the other arguments are unused.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;

namespace com.obrotro.wing.core.cachingprovider 
{
public class CachingProviderFactory : TransformerFactory
{
    public CachingProviderFactory()
    {
    }
    
    public virtual Transformer createTransformer(com.obrotro.wing.StaticEnvironmentAdaptor staticEnv, Provider source, com.obrotro.wing.config.GlobalConfiguration globalConfig, java.util.Map @params)
    {
        // If CacheType.fromString yields null, or the source is null, the CachingProvider
        // constructor throws IllegalArgumentException.
        return new CachingProvider(source, CacheType.fromString((string) @params.get("CacheType")));
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public virtual new object MemberwiseClone()
    {
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public override string ToString()
    {
        return ObjectImpl.jloToString(this);
    }
} // end of class CachingProviderFactory
}
