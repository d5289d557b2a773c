using com.obrotro.xml.WINGProviderChainConfig;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// The shape of the engine as a provider-chain document describes it
	/// (WINGProviderChainConfig.xml): the sources, the transformer chains over them, the
	/// aggregator and the global transformers, each naming its factory class
	/// ("Assembly!Namespace.Class") and its parameters.
	/// </summary>
	public class ProviderChainBuilder
	{
		private ProviderChainGroup group;

		/// <summary>
		/// Reads the document from input and closes it.
		/// </summary>
		/// <exception cref="java.io.IOException">if there is no document or it cannot be read</exception>
		public ProviderChainBuilder(java.io.InputStream input)
		{
			if (input == null)
			{
				throw new java.io.IOException("No provider chain configuration");
			}
			WINGProviderChainConfigMarshaller marshaller = new WINGProviderChainConfigMarshaller();
			com.obrotro.xml.rt.XmlMessage message;
			try
			{
				message = marshaller.MessageDataReceived(input);
			}
			finally
			{
				input.close();
			}
			group = message as ProviderChainGroup;
			if (group == null)
			{
				throw new java.io.IOException("The provider chain configuration holds no ProviderChainGroup: " + marshaller.GetLastParserException());
			}
		}

		public virtual ProviderChainGroup getProviderChainGroup()
		{
			return group;
		}

		/// <summary>
		/// The transformer chain with this id, or null.
		/// </summary>
		public virtual TransformerChain getTransformerChain(string id)
		{
			TransformerChain[] chains = group.TransformerChain;
			for (int i = 0; chains != null && i < chains.Length; i++)
			{
				if (System.String.Equals(chains[i].id, id))
				{
					return chains[i];
				}
			}
			return null;
		}
	}
}
