/*
 * A typed wrapper over AddressPolicy's subnet matching that stores and returns ProxySpecification
 * values.
 */
namespace com.obrotro.wing.config
{
	/// <summary>
	/// The proxy for each client subnet.
	/// </summary>
	public class ClientProxyPolicy : AddressPolicy
	{
		public ClientProxyPolicy(ProxySpecification defaultProxy) : base(defaultProxy)
		{
		}

		public virtual void addProxy(string subnetAddress, string subnetMask, ProxySpecification proxy)
		{
			add(subnetAddress, subnetMask, proxy);
		}

		public virtual ProxySpecification evaluate(string clientAddress)
		{
			// The cast holds for the values the constructor and addProxy store, both typed as
			// ProxySpecification.
			return (ProxySpecification) select(clientAddress);
		}
	}
}
