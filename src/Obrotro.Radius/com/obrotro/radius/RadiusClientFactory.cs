namespace com.obrotro.radius
{
	/// <summary>
	/// Entry point of the RADIUS client; getInstance hands out the one implementation.
	/// </summary>
	public abstract class RadiusClientFactory
	{
		private static RadiusClientFactory m_instance = new com.obrotro.radius.impl.ClientFactoryImpl();

		public static RadiusClientFactory getInstance()
		{
			return m_instance;
		}

		public abstract RadiusConfiguration getDefaultConfiguration();

		public abstract RadiusClient createClient(RadiusConfiguration config);
	}
}
