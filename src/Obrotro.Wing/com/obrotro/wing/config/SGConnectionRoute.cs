namespace com.obrotro.wing.config
{
	/// <summary>
	/// Clients reach the servers through a Secure Gateway, which is told the server by a
	/// ticket from one of the route's ticket authorities. The internal route says how the
	/// gateway itself reaches the servers.
	/// </summary>
	public class SGConnectionRoute : ConnectionRoute
	{
		private ConnectionRoute internalRoute;
		private string gatewayAddress;
		private int gatewayPort;
		private STAGroup ticketAuthorities;
		private bool useSessionReliability;

		public SGConnectionRoute(ConnectionRoute internalRoute, string gatewayAddress, int gatewayPort, STAGroup ticketAuthorities, bool useSessionReliability)
		{
			this.internalRoute = internalRoute;
			this.gatewayAddress = gatewayAddress;
			this.gatewayPort = gatewayPort;
			this.ticketAuthorities = ticketAuthorities;
			this.useSessionReliability = useSessionReliability;
		}

		public virtual ConnectionRoute getInternalRoute()
		{
			return internalRoute;
		}

		public virtual string getGatewayAddress()
		{
			return gatewayAddress;
		}

		public virtual int getGatewayPort()
		{
			return gatewayPort;
		}

		public virtual STAGroup getTicketAuthorities()
		{
			return ticketAuthorities;
		}

		public virtual bool getUseSessionReliability()
		{
			return useSessionReliability;
		}
	}
}
