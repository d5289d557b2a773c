namespace com.obrotro.wing.core
{
	/// <summary>
	/// Builds an aggregator over sources (the first is the primary farm) from the global
	/// settings and its parameters.
	/// </summary>
	public interface AggregatorFactory
	{
		Aggregator createAggregator(StaticEnvironmentAdaptor staticEnv, Provider[] sources, com.obrotro.wing.config.GlobalConfiguration globalConfig, java.util.Map @params);
	}
}
