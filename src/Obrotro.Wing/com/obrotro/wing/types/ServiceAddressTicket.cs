namespace com.obrotro.wing.types
{
	/// <summary>
	/// A ticket from a Secure Ticket Authority that stands in a server's address: the client
	/// gives it to the gateway, which looks up the server with the authority.
	/// </summary>
	public class ServiceAddressTicket : ServiceLocation
	{
		private string ticket;

		/// <param name="ticket">the ticket as the client presents it</param>
		public ServiceAddressTicket(string ticket)
		{
			if (ticket == null)
			{
				throw new java.lang.IllegalArgumentException("ticket must be non-null");
			}
			this.ticket = ticket;
		}

		public override string ToString()
		{
			return ticket;
		}
	}
}
