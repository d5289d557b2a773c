namespace com.obrotro.wing.core
{
	/// <summary>
	/// Builds a source from the global settings and its parameters.
	/// </summary>
	public interface SourceFactory
	{
		Source createSource(StaticEnvironmentAdaptor staticEnv, com.obrotro.wing.config.GlobalConfiguration globalConfig, java.util.Map @params);
	}
}
