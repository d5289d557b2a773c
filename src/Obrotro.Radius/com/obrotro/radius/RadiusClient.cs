namespace com.obrotro.radius
{
	/// <summary>
	/// A RADIUS client built from one configuration; it makes the request packets and the sessions
	/// that send them.
	/// </summary>
	public interface RadiusClient
	{
		RadiusSession createSession();

		RadiusPacket createPacket(sbyte code);
	}
}
