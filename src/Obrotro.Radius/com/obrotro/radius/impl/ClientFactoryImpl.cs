/*
 * Supplies a default configuration and builds clients from one; ClientImpl casts the configuration
 * it receives to the ConfigurationImpl type created here.
 */
namespace com.obrotro.radius.impl
{
	using com.obrotro.radius;

	public sealed class ClientFactoryImpl : RadiusClientFactory
	{
		public override RadiusConfiguration getDefaultConfiguration()
		{
			return new ConfigurationImpl();
		}

		public override RadiusClient createClient(RadiusConfiguration config)
		{
			return new ClientImpl(config);
		}
	}
}
