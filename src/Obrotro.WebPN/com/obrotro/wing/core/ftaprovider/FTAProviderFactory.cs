using com.obrotro.wing;
using com.obrotro.wing.core;
using com.obrotro.wing.config;

namespace com.obrotro.wing.core.ftaprovider
{

/**
FTAProviderFactory is used for creating the File type association provider
**/
public class FTAProviderFactory : TransformerFactory
{
    /// <summary>
    /// Only the source provider is used; the environment, configuration and parameters are ignored.
    /// </summary>
    public virtual Transformer createTransformer (StaticEnvironmentAdaptor staticEnv,
					  Provider source,
					  GlobalConfiguration globalConfig, 
                                          java.util.Map @params)
    {
         return new FTAProvider(source);
    }
}
}
