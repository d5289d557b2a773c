// Stand-in for the farm's XML service: the Secure Ticket Authority beside it, its request for a
// ticket (CtxSTAProtocol documents at /scripts/ctxsta.dll).
using System.Linq;
using com.obrotro.xml.GalretiaSTAProtocol;
using com.obrotro.xml.rt;

namespace StandIn.Farm
{
	public sealed class StaService
	{
		private readonly Farm farm;

		public StaService(Farm farm)
		{
			this.farm = farm;
		}

		/// <summary>
		/// A ticket of the first allowed type that the authority (data file, STA) issues, when
		/// its authority id type is allowed too.
		/// </summary>
		public XmlMessage Answer(XmlMessage request, string[] basic)
		{
			RequestTicket r = request as RequestTicket;
			FarmData data = farm.Data;
			string type = r == null || r.AllowedTicketType == null ? null : r.AllowedTicketType.FirstOrDefault(t => data.StaTicketTypes.Any(s => Farm.same(s, t)));
			if (type == null || data.StaId == null || r.AllowedAuthorityIDType == null || !r.AllowedAuthorityIDType.Any(t => Farm.same(t, data.StaAuthorityType)))
			{
				throw new FarmError("bad-request");
			}
			ResponseTicket reply = new ResponseTicket { TicketLifetime = data.StaLifetime };
			reply.Ticket = new Ticket { ticketType = type, ticket = farm.NewToken(32, "0123456789ABCDEF") };
			reply.AuthorityID = new AuthorityID { authorityType = data.StaAuthorityType, i = data.StaId };
			return reply;
		}
	}
}
