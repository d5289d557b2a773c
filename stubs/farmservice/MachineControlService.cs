// Stand-in for the farm's XML service: its MachineControl protocol request, power off a published
// desktop (/scripts/ctxmcp.dll, also under a prefix such as /Obrotro/IntegratedServices).
using System.Linq;
using com.obrotro.xml.MachineControlProtocol;
using com.obrotro.xml.rt;

namespace StandIn.Farm
{
	public sealed class MachineControlService
	{
		private readonly Farm farm;

		public MachineControlService(Farm farm)
		{
			this.farm = farm;
		}

		/// <summary>
		/// The machine is a published desktop the caller may see, marked poweroff; powering it
		/// off ends its sessions, and one that takes time to start is starting again.
		/// </summary>
		public XmlMessage Answer(XmlMessage request, string[] basic)
		{
			RequestPowerOffMachine r = request as RequestPowerOffMachine;
			if (r == null)
			{
				throw new FarmError("bad-request");
			}
			FarmData.User user;
			try
			{
				user = farm.Identify(of(r.Credentials), basic, true);
			}
			catch (FarmError)
			{
				throw new FarmError("access-denied");
			}
			FarmData.Resource desktop = farm.FindResource(r.MachineName);
			if (desktop == null || desktop.Kind != FarmData.Kind.Desktop)
			{
				throw new FarmError("not-found");
			}
			if (!farm.CanSee(user, false, desktop))
			{
				throw new FarmError("access-denied");
			}
			if (!desktop.PowerOff)
			{
				throw new FarmError("not-permitted");
			}
			farm.LogOff(farm.Sessions.Where(s => s.Resource == desktop).ToList());
			desktop.Starting = desktop.StartingLaunches;
			return new ResponsePowerOffMachine();
		}

		private static Credentials of(com.obrotro.xml.MachineControlProtocol.Credentials c)
		{
			if (c == null)
			{
				return null;
			}
			Credentials r = new Credentials { LinkAuthenticated = c.LinkAuthenticated, AnonymousUser = c.AnonymousUser, UserName = c.UserName };
			r.Domain = c.Domain == null ? null : c.Domain.domain;
			if (c.Password != null)
			{
				r.Password = c.Password.password ?? "";
				r.PasswordEncoding = c.Password.encoding;
			}
			foreach (ID id in c.ID ?? new ID[0])
			{
				r.Ids.Add(new string[] { id.type, id.id });
			}
			return r;
		}
	}
}
