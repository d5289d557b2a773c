namespace com.obrotro.radius
{
	/// <summary>
	/// One conversation with the servers; the rounds of a challenge go through the same session.
	/// </summary>
	public interface RadiusSession
	{
		/// <summary>
		/// Returns the server's validated reply, or null when no server answered.
		/// </summary>
		/// <exception cref=" java.io.IOException">
		/// </exception>
		RadiusPacket send(RadiusPacket request);
	}
}
