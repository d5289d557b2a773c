using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// Users authenticate at a federation service (AuthenticationPoint ADFS or 3rdParty).
	/// </summary>
	public class ADFSAuthPoint : AuthPoint
	{
		public override bool isFederated()
		{
			return true;
		}
	}
}
