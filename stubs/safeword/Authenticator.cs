// Stand-in for the SafeWord web agent COM class (ProgID "NFuseStrongAuthenticator.Authenticator"):
// the members SafewordAuthenticator calls late-bound, checking passcodes against a data file.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace StandIn.SafeWord
{
	/// <summary>
	/// Data file: $SAFEWORD_USERS, else safeword.users beside this assembly. One user a line:
	/// name domain passcode [expired]; a domain of "*" takes any domain (also none). Names and
	/// domains are matched ignoring case. Authenticate gives the agent's codes: 1 accepted,
	/// 3 unknown user or wrong passcode, 27061 a domain not the user's, 27062 an expired
	/// passcode, 2 no data file.
	/// </summary>
	[ComVisible(true)]
	[ProgId("NFuseStrongAuthenticator.Authenticator")]
	public class Authenticator
	{
		private const int SUCCESS = 1, SYSTEM_ERROR = 2, BAD_CREDENTIALS = 3, BAD_DOMAIN = 27061, PASSCODE_EXPIRED = 27062;

		private string agentName;

		public void SetAgentName(string name)
		{
			agentName = name;
		}

		public int Authenticate(string username, string passcode, string domain, string clientId)
		{
			string path = Environment.GetEnvironmentVariable("SAFEWORD_USERS");
			if (string.IsNullOrEmpty(path))
				path = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "safeword.users");
			if (!File.Exists(path))
				return SYSTEM_ERROR;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length < 3 || f[0].StartsWith("#") || !string.Equals(f[0], username, StringComparison.OrdinalIgnoreCase))
					continue;
				if (f[1] != "*" && !string.Equals(f[1], domain ?? "", StringComparison.OrdinalIgnoreCase))
					return BAD_DOMAIN;
				if (f[2] != passcode)
					return BAD_CREDENTIALS;
				return f.Length > 3 && f[3] == "expired" ? PASSCODE_EXPIRED : SUCCESS;
			}
			return BAD_CREDENTIALS;
		}
	}
}
