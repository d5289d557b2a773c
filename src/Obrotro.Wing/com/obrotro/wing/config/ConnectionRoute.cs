namespace com.obrotro.wing.config
{
	/// <summary>
	/// How clients of some addresses reach the servers: directly (SimpleConnectionRoute),
	/// through translated addresses (AddressTranslationMap) or through a gateway
	/// (SGConnectionRoute).
	/// </summary>
	public abstract class ConnectionRoute
	{
	}
}
