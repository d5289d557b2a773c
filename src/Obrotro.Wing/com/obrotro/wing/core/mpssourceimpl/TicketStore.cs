using System;
namespace com.obrotro.wing.core.mpssourceimpl
{
	/// <summary> TicketStore is a data only object, for internal use by tickets & tag cache. </summary>
	public class TicketStore
	{
		/// <summary>
		/// The expiry time is absolute Unix time in seconds, not a time-to-live.
		/// </summary>
		public TicketStore(System.String ticketTag, System.String ticket, long expiryTimeSec)
		{
			this.ticketTag = ticketTag;
			this.ticket = ticket;
			this.expiryTimeSec = expiryTimeSec;
		}
		
		public System.String ticketTag;
		public System.String ticket;
		public long expiryTimeSec;
	}
}
