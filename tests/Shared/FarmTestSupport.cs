// Shared test helper (compiled into Wing, WebPN, PNAgent, Install, Site and SiteSessions tests): the
// farm XML service stand-in started in-process, and free loopback ports.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using StandIn.Farm;

namespace TestSupport
{
	public static class FarmTestSupport
	{
		/// <summary>The farm stand-in on a free port with the data file beside the tests; with a certificate, TLS too.</summary>
		public static FarmService StartFarm(string dataFile, X509Certificate2 certificate = null)
		{
			FarmService farm = new FarmService(FarmData.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile)), 0, certificate == null ? -1 : 0, certificate);
			farm.Start();
			return farm;
		}

		private static readonly System.Collections.Generic.HashSet<int> given = new System.Collections.Generic.HashSet<int>();

		/// <summary>
		/// A loopback port nobody listens on, and not given before (the system may give a port again once its
		/// listener here has stopped, and a site's ports must differ).
		/// </summary>
		public static int FreePort()
		{
			lock (given)
			{
				while (true)
				{
					TcpListener l = new TcpListener(IPAddress.Loopback, 0);
					l.Start();
					int port = ((IPEndPoint) l.LocalEndpoint).Port;
					l.Stop();
					if (given.Add(port))
					{
						return port;
					}
				}
			}
		}
	}
}
