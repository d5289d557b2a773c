namespace com.obrotro.wing.config
{
	/// <summary>
	/// The Secure Ticket Authorities a gateway route gets its tickets from, in the order they
	/// are tried.
	/// </summary>
	public class STAGroup
	{
		private java.util.List authorities;

		/// <param name="authorities">the authorities' URLs, as strings</param>
		public STAGroup(java.util.List authorities)
		{
			this.authorities = authorities;
		}

		public virtual java.util.List getAuthorities()
		{
			return authorities;
		}
	}
}
