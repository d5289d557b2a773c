// Stand-in plumbing for the SOAP web services (password manager, gateway authentication service):
// the command-line start. Shared by stubs/passwordmanager and stubs/gatewayauth.
using System;
using System.IO;

namespace StandIn.Soap
{
	internal static class SoapProgram
	{
		/// <summary>
		/// program [--data FILE] [--port N]: start(data, port) starts the service and returns its port;
		/// then says where it listens and serves until the process is stopped. 2 on a bad command line.
		/// </summary>
		public static int run(string[] args, string program, string dataFile, int port, Func<string, int, int> start, string name, string paths)
		{
			string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile);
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
				Console.Error.WriteLine("usage: " + program + " [--data FILE] [--port N]");
				return 2;
			}
			port = start(data, port);
			Console.WriteLine(name + " (" + data + ") listening on http://127.0.0.1:" + port + paths);
			Console.Out.Flush();
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}
}
