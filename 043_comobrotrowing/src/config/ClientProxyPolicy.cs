namespace com.obrotro.wing.config
{
	/// <summary>
	/// The proxy that clients use: the default one, as no subnet is given one of its own.
	/// </summary>
	public class ClientProxyPolicy : AddressPolicy
	{
		public ClientProxyPolicy(ProxySpecification defaultProxy) : base(defaultProxy)
		{
		}

		public virtual ProxySpecification evaluate(string clientAddress)
		{
			return (ProxySpecification) select(clientAddress);
		}
	}
}
