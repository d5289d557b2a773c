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

		/// <summary>A loopback port nobody listens on.</summary>
		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint) l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}
	}
}
