namespace com.obrotro.wing.config
{
	/// <summary>
	/// Clients reach the servers directly, at their normal or their alternate address.
	/// </summary>
	public class SimpleConnectionRoute : ConnectionRoute
	{
		private bool useAlternateAddress;

		public SimpleConnectionRoute(bool useAlternateAddress)
		{
			this.useAlternateAddress = useAlternateAddress;
		}

		public virtual bool getUseAlternateAddress()
		{
			return useAlternateAddress;
		}
	}
}
