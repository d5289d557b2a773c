// Shared test helper (compiled into Site and SiteSessions tests): the web site served by
// scripts/serve-site.
using System;
using System.Diagnostics;
using System.IO;

namespace TestSupport
{
	/// <summary>
	/// The web site as scripts/serve-site serves it (fastcgi-mono-server4 behind nginx, the farm
	/// stand-in with stubs/farmservice/site-farm.xml unless SITE_FARM_DATA names other data), from
	/// the assemblies the tests were built with, on free ports and in a run folder of its own;
	/// stopped when the tests are done.
	/// The site ships English only: its files are served with a German language pack added (its
	/// marker and one string).
	/// </summary>
	public sealed class ServedSite : IDisposable
	{
		/// <summary>
		/// The folder of the tests' assembly (Site.Tests run in the test host's default AppDomain, whose base is the
		/// test host's folder).
		/// </summary>
		public static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ServedSite).Assembly.CodeBase).LocalPath);
		public readonly string Root = Bin;
		public readonly string Run = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
		public readonly string Url;
		private readonly ProcessStartInfo start;

		/// <summary>
		/// The site offering remote access and streaming.
		/// </summary>
		public ServedSite() : this("SITE_CONF=ApplicationAccessMethods=Remote,Streaming")
		{
		}

		/// <summary>
		/// The site with more of serve-site's settings (NAME=value); with SITE_SELF_SERVICE=On it is
		/// served over https.
		/// </summary>
		internal ServedSite(params string[] settings)
		{
			while (!File.Exists(Path.Combine(Root, "scripts", "serve-site")))
			{
				Root = Path.GetDirectoryName(Root.TrimEnd(Path.DirectorySeparatorChar));
			}
			string files = Path.Combine(Run, "files");
			string package = Path.Combine(Root, "src", "Setup", "package", "Files", "WebInterfaceFolder", "WI");
			foreach (string file in Directory.GetFiles(package, "*", SearchOption.AllDirectories))
			{
				string copy = Path.Combine(files, "WI", file.Substring(package.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy);
			}
			string resources = Path.Combine(files, "WI", "App_Data", "resources");
			File.WriteAllText(Path.Combine(resources, "res", "Languages", "ResourceFiles", "de.lmk"), "FRIENDLY_NAME=Deutsch\nVERSION=5.1\n");
			File.WriteAllText(Path.Combine(resources, "wi_strings_de.properties"), "LoginButton=Anmelden\n");
			int port = FarmTestSupport.FreePort();
			Url = (Array.IndexOf(settings, "SITE_SELF_SERVICE=On") >= 0 ? "https" : "http") + "://127.0.0.1:" + port;
			start = new ProcessStartInfo("bash", Path.Combine(Root, "scripts", "serve-site")) { UseShellExecute = false };
			start.EnvironmentVariables["SITE_RUN"] = Run;
			start.EnvironmentVariables["SITE_PORT"] = port.ToString();
			start.EnvironmentVariables["SITE_FASTCGI_PORT"] = FarmTestSupport.FreePort().ToString();
			start.EnvironmentVariables["SITE_FARM_PORT"] = FarmTestSupport.FreePort().ToString();
			start.EnvironmentVariables["SITE_FILES"] = files;
			start.EnvironmentVariables["SITE_NO_BUILD"] = "1";
			foreach (string setting in settings)
			{
				start.EnvironmentVariables[setting.Substring(0, setting.IndexOf('='))] = setting.Substring(setting.IndexOf('=') + 1);
			}
			if (RunScript(start) != 0)
			{
				throw new InvalidOperationException("serve-site failed; see " + Run);
			}
		}

		/// <summary> The site's configuration file, which the site reads again when it changes.</summary>
		public string ConfFile
		{
			get { return Path.Combine(Run, "site", "conf", "WebInterface.conf"); }
		}

		/// <summary> Runs the job with the settings (lines) added to the site's configuration, which is put back after.</summary>
		public void WithConf(string settings, Action job)
		{
			string conf = File.ReadAllText(ConfFile);
			File.WriteAllText(ConfFile, conf + settings);
			try
			{
				job();
			}
			finally
			{
				File.WriteAllText(ConfFile, conf);
			}
		}

		public void Dispose()
		{
			start.Arguments += " stop";
			RunScript(start);
			Directory.Delete(Run, true);
		}

		private static readonly object scripts = new object();

		/// <summary>
		/// Runs serve-site, one at a time in a test run: while the test host's threads started and waited for
		/// several at once, Mono crashed now and then in a collection (seen on CI only).
		/// </summary>
		private static int RunScript(ProcessStartInfo start)
		{
			lock (scripts)
			{
				using (Process p = Process.Start(start))
				{
					if (!p.WaitForExit(150000))
					{
						p.Kill();
						return -1;
					}
					return p.ExitCode;
				}
			}
		}
	}
}
