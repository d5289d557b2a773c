namespace com.obrotro.radius
{
	/// <summary>
	/// A RADIUS packet: its code and its attributes.
	/// </summary>
	public interface RadiusPacket
	{
		sbyte getCode();

		string getStringAttribute(sbyte type);

		void setUserName(string name);

		void setUserPassword(string password);
	}
}
