using System;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Net;
using StandIn.Farm;
using System.Xml;
using TestSupport;
using Xunit;

namespace Install.Tests
{
    /// <summary>
    /// A machine for SiteMgr.exe in a temp folder: Mono's registry (IIS 7 with ASP.NET, the product's
    /// common files location), the IIS stand-in's store, and common files holding an English
    /// language pack (the product's texts) and tiny Web and PNAgent site zips, or those of the
    /// product's package. SiteMgr runs under mono as a child process.
    /// </summary>
    internal sealed class SiteMgrMachine : InstallMachine
    {
        /// <param name="package">the product's package (WebInterface-IIS.msi) whose site zips and
        /// English language pack (beside it) make the common files, or null</param>
        public SiteMgrMachine(string package = null) : base("sitemgr")
        {
            // Mono keeps each HKLM key as a folder holding a values.xml.
            Value(@"software\microsoft\inetstp", "MajorVersion", "int", "7");
            // Each call writes its own key folder. Two calls on the same key would overwrite,
            // since each values.xml holds one value.
            Value(@"software\microsoft\inetstp\components", "ASPNET", "int", "1");
            Value(@"software\obrotro\web interface\5.1.1.0", "Common Files Location", "string", Common(""));
            if (package != null)
            {
                // The English pack lies in a folder "en" beside the package. Each file is copied
                // under its path relative to en, with +1 dropping the separator:
                // en/languages/en.lang becomes languages/en.lang.
                string en = Path.Combine(Path.GetDirectoryName(package), "en");
                foreach (string f in Directory.GetFiles(en, "*", SearchOption.AllDirectories))
                {
                    File(f.Substring(en.Length + 1), System.IO.File.ReadAllText(f));
                }
                // The package is opened as a zip archive. Entries under Files/WebInterfaceFolder/
                // that end in .zip are extracted flat into the common folder, by file name only.
                using (ZipArchive msi = ZipFile.OpenRead(package))
                {
                    foreach (ZipArchiveEntry e in msi.Entries)
                    {
                        if (e.FullName.StartsWith("Files/WebInterfaceFolder/") && e.Name.EndsWith(".zip")) e.ExtractToFile(Common(e.Name));
                    }
                }
                // With a package given, the handmade files below are skipped.
                return;
            }
            File("languages/en.lang", "English");
            File("install/en/properties/sitelib.properties", System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sitelib.properties")));
            // Supplies the TITLE token, so the page templates' [TITLE] should come out as "Log
            // on", as the creation test expects.
            File("install/en/tokens/htmlToken.txt", "TITLE=Log on");
            foreach (string site in new[] { "WI", "PNA" })
            {
                File(site + "/conf/bootstrap.conf.default", "SiteIDRoot=[SITE_ID_ROOT]\nDefaultLocale=[DEFAULT_LOCALE]\n[AUTH_POINT]\n");
                File(site + "/conf/WebInterface.conf.default", "Farm1=[XML_SERVICE],Name:[FARM_NAME],XMLPort:[XML_SERVICE_PORT]\n");
                File(site + "/web.config.default", "<configuration source=\"[EVENT_SOURCE]\"/>");
            }
            foreach (string page in new[] { "default.htm", "loading.htm", "compactLoading.htm", "auth/default.htm" })
            {
                File("WI/" + page + ".default", "<title>[TITLE]</title>");
            }
            File("WI/auth/login.aspx", "<html/>");
            File("PNA/config.xml", "<PNAgent/>");
            // The site files go in as the product installs them: common.zip (empty), WI.zip and PNA.zip.
            Directory.CreateDirectory(Common("common"));
            // Each site folder is zipped and then deleted, so only common.zip, WI.zip and PNA.zip
            // remain. The empty common folder above exists only so that common.zip can be made.
            foreach (string site in new[] { "common", "WI", "PNA" })
            {
                ZipFile.CreateFromDirectory(Common(site), Common(site + ".zip"));
                Directory.Delete(Common(site), true);
            }
        }

        /// <summary>
        /// Maps a relative path into Dir/common. Common("") gives the folder itself.
        /// </summary>
        public string Common(string relative) { return Path.Combine(Dir, "common", relative); }

        private void File(string relative, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Common(relative)));
            System.IO.File.WriteAllText(Common(relative), text);
        }

        private void Value(string key, string name, string type, string value)
        {
            // Backslashes in the key become directory separators, so software\obrotro\... becomes
            // nested folders under reg/LocalMachine.
            string keyDir = Path.Combine(Dir, "reg", "LocalMachine", key.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(keyDir);
            System.IO.File.WriteAllText(Path.Combine(keyDir, "values.xml"), "<values><value name=\"" + name + "\" type=\"" + type + "\">" + value + "</value></values>");
        }

        /// <summary>Runs SiteMgr with the arguments; returns its exit code, output and errors.</summary>
        public (int code, string output, string error) Run(params string[] args)
        {
            // Runs the SiteMgr.exe copied into the test output folder, through the base class's
            // Run.
            return base.Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SiteMgr.exe"), args);
        }

        /// <summary>The IIS stand-in's node at an IIS:// path, or null.</summary>
        public XmlElement IisNode(string adsPath)
        {
            // The file is loaded on each call, so it shows what the latest SiteMgr run wrote.
            // SelectSingleNode gives null when no node has that exact path.
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Dir, "iis", "iis.xml"));
            return (XmlElement)doc.SelectSingleNode("/iis/node[@path='" + adsPath + "']");
        }
    }

    public class SiteMgrJobsTests
    {
        private const string FARM = "1:/Obrotro/farm";
        private const string FARM_ADS = "IIS://localhost/W3SVC/1/ROOT/Obrotro/farm";

        [Fact]
        public void CreatesWebAndPNAgentSitesFromTheSiteZips()
        {
            using (SiteMgrMachine m = new SiteMgrMachine())
            {
                Assert.Equal(0, m.Run("-c", "WIDest=" + FARM + ",XMLService=127.0.0.1:8080,FarmName=Test").code);
                // The PNAgent site gets neither a port nor a FarmName. Its config is checked below
                // for the defaults Farm1 and port 80.
                Assert.Equal(0, m.Run("-c", "PNADest=1:/Obrotro/PNAgent,XMLService=127.0.0.1").code);

                Assert.Contains("Farm1=127.0.0.1,Name:Test,XMLPort:8080", File.ReadAllText(m.Site("Obrotro/farm/conf/WebInterface.conf")));
                Assert.Contains("SiteIDRoot=", File.ReadAllText(m.Site("Obrotro/farm/conf/bootstrap.conf")));
                Assert.Contains("<title>Log on</title>", File.ReadAllText(m.Site("Obrotro/farm/auth/default.htm")));
                Assert.Contains("Name:Farm1,XMLPort:80", File.ReadAllText(m.Site("Obrotro/PNAgent/conf/WebInterface.conf")));
                // [EVENT_SOURCE] in web.config must be filled with the PNAgent component's event
                // source name.
                Assert.Contains(com.obrotro.wi.install.component.NTPNAComponentProcessor.EVENT_SOURCE_NAME, File.ReadAllText(m.Site("Obrotro/PNAgent/web.config")));

                XmlElement app = m.IisNode(FARM_ADS);
                Assert.Equal("IIsWebVirtualDir", app.GetAttribute("class"));
                // The application must be put in an app pool named after the product version, and
                // that pool must exist as a node of its own.
                Assert.NotNull(app.SelectSingleNode("prop[@name='AppPoolId' and @value='Obrotro Web Interface 5.1.1.0']"));
                Assert.NotNull(m.IisNode("IIS://localhost/W3SVC/AppPools/Obrotro Web Interface 5.1.1.0"));

                // -i prints one tab-separated line per site: its location in lower case, its type,
                // then its URL.
                string info = m.Run("-i").output;
                Assert.Contains("1:/obrotro/farm\tWI\thttp://", info);
                Assert.Contains("1:/obrotro/pnagent\tPNA\t", info);
            }
        }

        [Fact]
        public void ModifyRepairsTheSiteFilesAndKeepsItsConfiguration()
        {
            using (SiteMgrMachine m = new SiteMgrMachine())
            {
                // The bootstrap.conf is saved and login.aspx deleted. A modify with only WICurrent
                // must put the file back from the zip and leave the configuration unchanged.
                m.Run("-c", "WIDest=" + FARM + ",FarmName=Test");
                string bootstrap = File.ReadAllText(m.Site("Obrotro/farm/conf/bootstrap.conf"));
                File.Delete(m.Site("Obrotro/farm/auth/login.aspx"));

                Assert.Equal(0, m.Run("-m", "WICurrent=" + FARM).code);
                Assert.True(File.Exists(m.Site("Obrotro/farm/auth/login.aspx")));
                Assert.Equal(bootstrap, File.ReadAllText(m.Site("Obrotro/farm/conf/bootstrap.conf")));

                // moving it: the old location goes, the configuration comes along
                Assert.Equal(0, m.Run("-m", "WICurrent=" + FARM + ",WIDest=1:/Obrotro/moved").code);
                // After the move the old folder is gone, and the farm name Test is carried to the
                // new location.
                Assert.False(Directory.Exists(m.Site("Obrotro/farm")));
                Assert.Contains("Name:Test", File.ReadAllText(m.Site("Obrotro/moved/conf/WebInterface.conf")));
                Assert.Contains("1:/obrotro/moved\tWI", m.Run("-i").output);
            }
        }

        [Fact]
        public void RemoveAndUninstallTakeSitesOutOfFilesRegistryAndIIS()
        {
            using (SiteMgrMachine m = new SiteMgrMachine())
            {
                m.Run("-c", "WIDest=" + FARM);
                m.Run("-c", "PNADest=1:/Obrotro/PNAgent");

                // Removing the web site deletes its folder and IIS node and drops it from -i. The
                // PNAgent site stays until uninstall.
                Assert.Equal(0, m.Run("-r", "WICurrent=" + FARM).code);
                Assert.False(Directory.Exists(m.Site("Obrotro/farm")));
                Assert.Null(m.IisNode(FARM_ADS));
                Assert.DoesNotContain("farm", m.Run("-i").output);

                // Uninstall takes out every remaining site. The Obrotro folder is gone, -i prints
                // nothing and the product's app pool is deleted, while DefaultAppPool is kept.
                Assert.Equal(0, m.Run("-u").code);
                Assert.False(Directory.Exists(m.Site("Obrotro")));
                Assert.Equal("", m.Run("-i").output);
                Assert.Null(m.IisNode("IIS://localhost/W3SVC/AppPools/Obrotro Web Interface 5.1.1.0"));
                Assert.NotNull(m.IisNode("IIS://localhost/W3SVC/AppPools/DefaultAppPool"));
            }
        }

        [Fact]
        public void ASiteInTheFolderOfARemovedSiteIsMadeAnApplication()
        {
            using (SiteMgrMachine m = new SiteMgrMachine())
            {
                // Creates and removes the farm site first, so that its parent folder Obrotro
                // exists before a site is created there.
                m.Run("-c", "WIDest=" + FARM);
                m.Run("-r", "WICurrent=" + FARM);

                // the folder that held the removed site is a plain web directory, replaced now
                Assert.Equal(0, m.Run("-c", "PNADest=1:/Obrotro").code);
                XmlElement app = m.IisNode("IIS://localhost/W3SVC/1/ROOT/Obrotro");
                Assert.Equal("IIsWebVirtualDir", app.GetAttribute("class"));
                // The new site's node must be an IIsWebVirtualDir with a Path property.
                Assert.NotNull(app.SelectSingleNode("prop[@name='Path']"));
            }
        }

        [Fact]
        public void BadOptionsAndKeysGiveTheUsageError()
        {
            using (SiteMgrMachine m = new SiteMgrMachine())
            {
                // An unknown option gives a nonzero exit code and the usage message on the error
                // stream.
                var bad = m.Run("-x");
                Assert.NotEqual(0, bad.code);
                Assert.Contains("Invalid option: -x. Use -h for help.", bad.error);
                // A key the definition does not know is refused, and the message names the pair.
                var badKey = m.Run("-c", "WIDest=" + FARM + ",Colour=red");
                Assert.NotEqual(0, badKey.code);
                Assert.Contains("Invalid site definition: Colour=red", badKey.error);
                // The first create succeeds. A second create at the same location fails and names
                // the location in lower case.
                var twice = m.Run("-c", "WIDest=" + FARM);
                Assert.Equal(0, twice.code);
                Assert.Contains("The site at 1:/obrotro/farm already exists on this machine.", m.Run("-c", "WIDest=" + FARM).error);
            }
        }

        [Fact]
        public void InfoOptionsPrintIISSitesURLsAndWriteExtraParameters()
        {
            using (SiteMgrMachine m = new SiteMgrMachine())
            {
                Assert.Equal("1\tDefault Web Site", m.Run("-iis").output.Trim());
                Assert.EndsWith("/Obrotro/farm", m.Run("-url", FARM).output.Trim());
                // -wep stores the arguments after it in the product's registry key, which is read
                // back from its values.xml text.
                Assert.Equal(0, m.Run("-wep", "-q", "-l", "en").code);
                string values = File.ReadAllText(Path.Combine(m.Dir, "reg", "LocalMachine", "software", "obrotro", "web interface", "5.1.1.0", "values.xml"));
                Assert.Contains("-q -l en", values);
            }
        }

        [Fact]
        public void ASiteItCreatesIsServedWithHostShAndLogsAUserOn()
        {
            // Walks up from the output folder until scripts/host.sh is found. TrimEnd('/') makes
            // GetDirectoryName go to the parent instead of only dropping a trailing slash.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.File.Exists(Path.Combine(root, "scripts", "host.sh"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            // This machine is built from the real package and its English pack, not the handmade
            // zips.
            using (SiteMgrMachine m = new SiteMgrMachine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebInterface-IIS.msi")))
            {
                FarmService farm = new FarmService(FarmData.Load(Path.Combine(root, "stubs", "farmservice", "site-farm.xml")), 0, -1, null);
                farm.Start();
                // run holds the host's state for host_start_site, host_wait and host_stop. host is
                // a prefix that sources host.sh into the bash call. url takes a free port for the
                // site.
                string run = Path.Combine(m.Dir, "run"), host = ". '" + root + "/scripts/host.sh'; ", url = "http://127.0.0.1:" + FarmTestSupport.FreePort();
                try
                {
                    Assert.Equal(0, m.Run("-c", "WIDest=" + FARM + ",XMLService=127.0.0.1:" + farm.Port).code);
                    // Starts the site on the url's port and a second free port. host_wait runs
                    // only when the start succeeds (&&), and the whole command must exit with 0.
                    Assert.Equal(0, Bash(host + "host_start_site '" + run + "' '" + m.Site("Obrotro/farm") + "' " + new Uri(url).Port + " " + FarmTestSupport.FreePort() + " && host_wait '" + run + "' " + url + "/auth/login.aspx"));

                    HttpWebRequest logOn = (HttpWebRequest) WebRequest.Create(url + "/auth/login.aspx");
                    // HttpWebRequest follows redirects by default. The CookieContainer keeps
                    // cookies the site sets across them.
                    logOn.CookieContainer = new CookieContainer();
                    logOn.Method = "POST";
                    logOn.ContentType = "application/x-www-form-urlencoded";
                    using (StreamWriter form = new StreamWriter(logOn.GetRequestStream())) form.Write("LoginType=Explicit&user=alice&password=alice-pw1&domain=TESTDOM");
                    using (WebResponse page = logOn.GetResponse())
                    {
                        Assert.Contains("Logged on as: alice", new StreamReader(page.GetResponseStream()).ReadToEnd());
                    }
                }
                finally
                {
                    // The host and the farm are stopped even when an assertion fails, so no server
                    // is left running.
                    Bash(host + "host_stop '" + run + "'");
                    farm.Stop();
                }
            }
        }

        /// <summary>
        /// The script is wrapped in double quotes for bash -c, so the scripts built here quote
        /// their paths with single quotes. Output is not redirected, and only the exit code is
        /// returned after bash ends.
        /// </summary>
        private static int Bash(string script)
        {
            using (Process p = Process.Start(new ProcessStartInfo("bash", "-c \"" + script + "\"") { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
