// Stand-in for the farm's XML service: command-line start.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace StandIn.Farm
{
	/// <summary>
	/// FarmService.exe [--data farm.xml] [--port 8080] [--tls-port 8443 --cert server.pfx [--cert-password P]]
	/// Listens on 127.0.0.1 until the process is stopped; port 0 takes a free port. The data file
	/// defaults to farm.xml beside the program.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml");
			int port = 8080, tlsPort = -1;
			string cert = null, certPassword = "";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--data": data = args[i + 1]; break;
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--tls-port": tlsPort = int.Parse(args[i + 1]); break;
					case "--cert": cert = args[i + 1]; break;
					case "--cert-password": certPassword = args[i + 1]; break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			if (args.Length % 2 != 0 || (tlsPort >= 0) != (cert != null))
			{
				Console.Error.WriteLine("usage: FarmService.exe [--data FILE] [--port N] [--tls-port N --cert FILE.pfx [--cert-password P]]");
				return 2;
			}
			FarmService service = new FarmService(FarmData.Load(data), port, tlsPort,
				cert == null ? null : new X509Certificate2(cert, certPassword));
			service.Start();
			Console.WriteLine("Farm XML service stand-in (" + service.Farm.Data.Name + ", " + data + ") listening on http://127.0.0.1:" + service.Port);
			if (cert != null)
			{
				Console.WriteLine("TLS (https and SSL relay) on 127.0.0.1:" + service.TlsPort);
			}
			Console.Out.Flush();
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}
}
