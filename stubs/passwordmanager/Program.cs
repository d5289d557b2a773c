// Stand-in for the password manager's self-service web services: command-line start.
using StandIn.Soap;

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
			return SoapProgram.run(args, "PasswordManager.exe", "users.xml", 8090, (data, port) =>
			{
				PasswordManagerService service = new PasswordManagerService(data, port);
				service.Start();
				return service.Port;
			}, "Password manager services stand-in", "/PasswordManager/ (AuthSvc.asmx, PwdResetSvc.asmx, KeyRecoverySvc.asmx under any path)");
		}
	}
}
