// Stand-in for the password manager's self-service web services: command-line start.
using System;
using System.IO;

namespace StandIn.PasswordManager
{
	/// <summary>
	/// PasswordManager.exe [--data users.xml] [--port 8090]
	/// Listens on 127.0.0.1 until the process is stopped; port 0 takes a free port. The data file
	/// defaults to users.xml beside the program.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.xml");
			int port = 8090;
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
				Console.Error.WriteLine("usage: PasswordManager.exe [--data FILE] [--port N]");
				return 2;
			}
			PasswordManagerService service = new PasswordManagerService(data, port);
			service.Start();
			Console.WriteLine("Password manager services stand-in (" + data + ") listening on http://127.0.0.1:" + service.Port + "/PasswordManager/ (AuthSvc.asmx, PwdResetSvc.asmx, KeyRecoverySvc.asmx under any path)");
			Console.Out.Flush();
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}
}
