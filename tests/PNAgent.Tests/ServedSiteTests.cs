using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using TestSupport;
using Xunit;

namespace PNAgent.Tests
{
	/// <summary>
	/// The site as scripts/serve-pnagent serves it (fastcgi-mono-server4 behind nginx, the farm
	/// stand-in beside) from the assemblies this test was built with, on free ports and in a run
	/// folder of its own.
	/// </summary>
	public class ServedSiteTests
	{
		private readonly string root = AppDomain.CurrentDomain.BaseDirectory;

		public ServedSiteTests()
		{
			while (!File.Exists(Path.Combine(root, "scripts", "serve-pnagent")))
			{
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			}
		}

		/// <summary>The pages config.xml sends client agents to are the site's.</summary>
		[Fact]
		public void ConfigXml_NamesTheSitesPages()
		{
			string site = Path.Combine(root, "src", "Setup", "package", "Files", "WebInterfaceFolder", "PNA");
			string[] pages = XDocument.Load(Path.Combine(site, "config.xml")).Descendants().SelectMany(e => e.Attributes().Select(a => a.Value).Concat(new[] { e.Value }))
				.Where(v => v.EndsWith(".aspx")).ToArray();
			Assert.Equal(13, pages.Length);
			Assert.All(pages, page => Assert.True(File.Exists(Path.Combine(site, page)), page));
		}

		[Fact]
		public void EnumerationPostedToTheServedSite_IsAnswered()
		{
			Serve(port => Assert.Contains("<InName>Notepad</InName>", Post(port, "enum.aspx", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><NFuseProtocol version=\"5.1\"><RequestAppData>"
				+ "<ServerType>all</ServerType><ClientType>ica30</ClientType>" + Alice + "</RequestAppData></NFuseProtocol>")));
		}

		/// <summary>A client agent on a smart card logon launches through the smartcard_ page with that logon method.</summary>
		[Fact]
		public void SmartCardLaunch_GivesTheSmartCardLogonInTheIcaFile()
		{
			Serve(port => Assert.Contains("\r\nUseSmartCard=On\r\n", Post(port, "smartcard_launch.aspx", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><PNAgentResourceRequest>"
				+ "<Resource>Notepad</Resource><ClientType>ica30</ClientType>" + Alice + "<LogonMethod>smartcard_prompt</LogonMethod></PNAgentResourceRequest>")));
		}

		/// <summary>A launch from 127.0.0.1 goes through the proxy that the site's ClientProxy names for that subnet.</summary>
		[Fact]
		public void LaunchFromASubnetWithAProxy_GivesThatProxyInTheIcaFile()
		{
			Serve(port => Assert.Contains("\r\nProxyType=SOCKS\r\nProxyHost=socks.example.test:1080\r\n", Post(port, "launch.aspx", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><PNAgentResourceRequest>"
				+ "<Resource>Notepad</Resource><ClientType>ica30</ClientType>" + Alice + "</PNAgentResourceRequest>")), "ClientProxy=127.0.0.0/255.0.0.0,SOCKS,socks.example.test:1080,*,None,-");
		}

		private const string Alice = "<Credentials><UserName>alice</UserName><Password encoding=\"cleartext\">alice-pw1</Password><Domain type=\"NT\">TESTDOM</Domain></Credentials>";

		/// <summary> Runs the test on the site served on a free port (with the settings added to its conf), stopped after.</summary>
		private void Serve(Action<int> test, string settings = "")
		{
			string run = Path.Combine(Path.GetTempPath(), "pnagent-" + Guid.NewGuid().ToString("N"));
			int port = FarmTestSupport.FreePort();
			ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(root, "scripts", "serve-pnagent")) { UseShellExecute = false };
			start.EnvironmentVariables["PNAGENT_RUN"] = run;
			start.EnvironmentVariables["PNAGENT_PORT"] = port.ToString();
			start.EnvironmentVariables["PNAGENT_FASTCGI_PORT"] = FarmTestSupport.FreePort().ToString();
			start.EnvironmentVariables["PNAGENT_FARM_PORT"] = FarmTestSupport.FreePort().ToString();
			start.EnvironmentVariables["PNAGENT_NO_BUILD"] = "1";
			start.EnvironmentVariables["PNAGENT_CONF"] = settings;
			try
			{
				Assert.Equal(0, Run(start));
				test(port);
			}
			finally
			{
				start.Arguments += " stop";
				Run(start);
				Directory.Delete(run, true);
			}
		}

		private static string Post(int port, string page, string xml)
		{
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create("http://127.0.0.1:" + port + "/" + page);
			request.Method = "POST";
			request.ContentType = "text/xml";
			byte[] body = Encoding.UTF8.GetBytes(xml);
			using (Stream s = request.GetRequestStream())
			{
				s.Write(body, 0, body.Length);
			}
			using (StreamReader reply = new StreamReader(request.GetResponse().GetResponseStream()))
			{
				return reply.ReadToEnd();
			}
		}

		private static int Run(ProcessStartInfo start)
		{
			using (Process p = Process.Start(start))
			{
				Assert.True(p.WaitForExit(50000), "serve-pnagent took too long");
				return p.ExitCode;
			}
		}
	}
}
