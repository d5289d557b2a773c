// Stand-in for the Access Gateway's authentication service: command-line start.
using System;
using System.IO;

namespace StandIn.GatewayAuth
{
	/// <summary>
	/// GatewayAuth.exe [--data sessions.xml] [--port 8091]
	/// Listens on 127.0.0.1 until the process is stopped; port 0 takes a free port. The data file
	/// defaults to sessions.xml beside the program.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sessions.xml");
			int port = 8091;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--data": data = args[i + 1]; break;
					case "--port": port = int.Parse(args[i + 1]); break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			if (args.Length % 2 != 0)
			{
				Console.Error.WriteLine("usage: GatewayAuth.exe [--data FILE] [--port N]");
				return 2;
			}
			GatewayAuthService service = new GatewayAuthService(data, port);
			service.Start();
			Console.WriteLine("Gateway authentication service stand-in (" + data + ") listening on http://127.0.0.1:" + service.Port + "/AuthenticationService.asmx (any path)");
			Console.Out.Flush();
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}
}
