// Stand-in for a RADIUS server (RFC 2865 Access-Request, RFC 3579 Message-Authenticator): command-line start.
using System;
using System.IO;

namespace StandIn.Radius
{
	/// <summary>
	/// RadiusServer.exe --port 1812 (--secret S | --secret-file F) --users FILE
	/// Listens on 127.0.0.1 until the process is stopped. The secret file's first line is the
	/// secret, as in the site's RADIUS secret file.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 1812;
			string secret = null;
			string users = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--secret": secret = args[i + 1]; break;
					case "--secret-file": secret = File.ReadAllLines(args[i + 1])[0]; break;
					case "--users": users = args[i + 1]; break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			if (secret == null || users == null)
			{
				Console.Error.WriteLine("usage: RadiusServer.exe --port N (--secret S | --secret-file F) --users FILE");
				return 2;
			}
			RadiusServer server = new RadiusServer(port, secret, File.ReadAllLines(users));
			server.Start();
			Console.WriteLine("RADIUS stand-in listening on 127.0.0.1:" + server.Port);
			Console.Out.Flush();
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}
}
