/*
 * Creates a SimpleAggregator over the given providers and copies the multi-farm authentication
 * mode from the global configuration into it.
 */
namespace com.obrotro.wing.core.simpleaggregator
{
	
	/// <summary> A factory for creating Simple Aggregator objects
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wing/core/AggregatorFactory;")]
	public class SimpleAggregatorFactory : com.obrotro.wing.core.AggregatorFactory
	{
		public SimpleAggregatorFactory()
		{
		}
		
		/// <seealso cref="AggregatorFactory.createAggregator">
		/// </seealso>
		public virtual com.obrotro.wing.core.Aggregator createAggregator(com.obrotro.wing.StaticEnvironmentAdaptor staticEnv, com.obrotro.wing.core.Provider[] sources, com.obrotro.wing.config.GlobalConfiguration globalConfig, java.util.Map params_Renamed)
		{

			// Providers are queried in array order, so the first element is the farm that PRIMARY
			// mode treats as primary.
			SimpleAggregator result = new SimpleAggregator(java.util.Arrays.asList((System.Object[]) sources));
			// Without this call the mode stays null, and SimpleAggregator then rethrows every
			// AccessTokenException from any provider.
			result.setMultiFarmAuthenticationMode(globalConfig.getMultiFarmAuthenticationMode());
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this); return (System.Object) base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
