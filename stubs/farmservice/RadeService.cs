// Stand-in for the farm's XML service: its RADE protocol requests (/scripts/radexml.dll) for
// streamed applications: a licence for a logon ticket, keep-alive and application closed.
using System.Collections.Generic;
using com.obrotro.xml.RadeProtocol;
using com.obrotro.xml.rt;

namespace StandIn.Farm
{
	public sealed class RadeService
	{
		private readonly Farm farm;
		/// <summary>Licensed streaming sessions, by session id.</summary>
		private readonly Dictionary<string, Launch> sessions = new Dictionary<string, Launch>();
		private int lastSessionId;

		public RadeService(Farm farm)
		{
			this.farm = farm;
		}

		/// <summary>
		/// A licence takes a logon ticket the farm issued (once); the other requests name a
		/// licensed session.
		/// </summary>
		public XmlMessage Answer(XmlMessage request, string[] basic)
		{
			Launch launch;
			if (request is RequestLicense)
			{
				RequestLicense r = (RequestLicense) request;
				if (r.Ticket == null || !farm.Tickets.TryGetValue(r.Ticket, out launch))
				{
					throw new FarmError("unspecified");
				}
				farm.Tickets.Remove(r.Ticket);
				string id = "R" + (++lastSessionId);
				sessions[id] = launch;
				return new ResponseLicense { Routing = r.Routing, SessionId = id, Duration = farm.Data.RadeLicenseDuration };
			}
			if (request is RequestKeepAlive)
			{
				known(((RequestKeepAlive) request).SessionId);
				return new ResponseKeepAlive();
			}
			if (request is RequestAppClosed)
			{
				sessions.Remove(known(((RequestAppClosed) request).SessionId));
				return new ResponseAppClosed();
			}
			throw new FarmError("bad-request");
		}

		private string known(string id)
		{
			if (id == null || !sessions.ContainsKey(id))
			{
				throw new FarmError("unspecified");
			}
			return id;
		}
	}
}
