/*
 * Builds the access-preferences transformer around the given source provider, ignoring the static
 * environment, global configuration and parameter map.
 */
namespace com.obrotro.wing.core.applyaccessprefs
{
	using com.obrotro.wing;
	
	public class ApplyAccessPrefsFactory : TransformerFactory
	{
		public ApplyAccessPrefsFactory() : base()
		{
		}

		public virtual Transformer createTransformer(com.obrotro.wing.StaticEnvironmentAdaptor staticEnv, Provider source, com.obrotro.wing.config.GlobalConfiguration globalConfig, java.util.Map @params)
		{
			return new ApplyAccessPrefs(source);
		}
	}
}
