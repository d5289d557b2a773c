namespace com.obrotro.wing.types
{
	/// <summary>
	/// Where a client connects for a session: a server's address, or a ticket that a gateway
	/// turns into one. Its string form is what the launch file gives the client.
	/// </summary>
	public interface ServiceLocation
	{
	}
}
