// Stand-in for the gateway's authentication service: command-line start.
using StandIn.Soap;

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
			return SoapProgram.run(args, "GatewayAuth.exe", "sessions.xml", 8091, (data, port) =>
			{
				GatewayAuthService service = new GatewayAuthService(data, port);
				service.Start();
				return service.Port;
			}, "Gateway authentication service stand-in", "/AuthenticationService.asmx (any path)");
		}
	}
}
