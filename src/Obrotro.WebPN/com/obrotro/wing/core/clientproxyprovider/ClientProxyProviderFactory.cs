namespace com.obrotro.wing.core.clientproxyprovider
{
	using com.obrotro.wing;
	using com.obrotro.wing.core;
	using com.obrotro.wing.config;
	using java.util;

	/// <summary>
	/// Factory class for ClientProxyProvider
	/// </summary>

	public class ClientProxyProviderFactory : TransformerFactory
	{
		public ClientProxyProviderFactory()
		{
		}

		/// <param name="staticEnv">Adaptor interface for static environment</param>
		/// <param name="source">Source provider</param>
		/// <param name="globalConfig">Global configuration</param>
		/// <param name="params">Configuration params</param>
		public virtual Transformer createTransformer(StaticEnvironmentAdaptor staticEnv, Provider source, GlobalConfiguration globalConfig, Map @params)
		{
            // A missing key yields null, and the ClientProxyProvider constructor then throws
            // IllegalArgumentException. A value of another type fails at this cast.
            ClientProxyPolicy policy = (ClientProxyPolicy) @params.get("ClientProxyPolicy");
            return new ClientProxyProvider(source, policy, globalConfig);
		}
	}
}
