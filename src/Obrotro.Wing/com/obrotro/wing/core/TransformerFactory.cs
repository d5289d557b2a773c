namespace com.obrotro.wing.core
{
	/// <summary>
	/// Builds a transformer over source from the global settings and its parameters.
	/// </summary>
	public interface TransformerFactory
	{
		Transformer createTransformer(StaticEnvironmentAdaptor staticEnv, Provider source, com.obrotro.wing.config.GlobalConfiguration globalConfig, java.util.Map @params);
	}
}
