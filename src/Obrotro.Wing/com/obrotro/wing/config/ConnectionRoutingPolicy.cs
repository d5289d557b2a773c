/*
 * A typed wrapper over AddressPolicy's subnet matching that stores and returns ConnectionRoute
 * values.
 */
namespace com.obrotro.wing.config
{
	/// <summary>
	/// The connection route for each client subnet.
	/// </summary>
	public class ConnectionRoutingPolicy : AddressPolicy
	{
		public ConnectionRoutingPolicy(ConnectionRoute defaultRoute) : base(defaultRoute)
		{
		}

		public virtual void addRoute(string subnetAddress, string subnetMask, ConnectionRoute route)
		{
			add(subnetAddress, subnetMask, route);
		}

		public virtual ConnectionRoute evaluate(string clientAddress)
		{
			// The cast holds for the values the constructor and addRoute store, both typed as
			// ConnectionRoute.
			return (ConnectionRoute) select(clientAddress);
		}
	}
}
