/*
 * Builds throwaway machines in temp folders, runs the installation media's Setup.exe, SiteMgr.exe
 * and MsiStandIn.exe under mono against them, and checks the files, registry folders and site
 * configurations they leave. One Display starts one Xvfb server, shared by all tests of the class
 * through IClassFixture, and each Machine puts its name in DISPLAY. Machine extends
 * InstallMachine. Its constructor seeds IIS registry values and copies the test binaries into
 * setup/ as the media. Its SetEnvironment override adds the installer cache, the media folder on
 * PATH and the display to each program InstallMachine.Run starts. Each test owns a Machine in a
 * using block, so Dispose deletes its folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using StandIn.Farm;
using TestSupport;
using Xunit;

namespace Setup.Tests
{
    /// <summary>
    /// One Xvfb display for the tests' Setup runs (Setup -q still shows its progress window).
    /// </summary>
    public sealed class Display : IDisposable
    {
        /// <summary>
        /// The X display name, ":" and a number, that Machine copies into the DISPLAY of the
        /// programs it runs.
        /// </summary>
        public readonly string Name;
        private readonly Process xvfb;

        public Display()
        {
            // Tries display numbers from 90 up, skipping any whose lock file exists, until Xvfb
            // has been started. Example: with /tmp/.X90-lock present and no .X91-lock, Name
            // becomes ":91".
            for (int n = 90; xvfb == null; n++)
            {
                if (File.Exists("/tmp/.X" + n + "-lock")) continue;
                Name = ":" + n;
                xvfb = Process.Start(new ProcessStartInfo("Xvfb", Name + " -nolisten tcp") { UseShellExecute = false, RedirectStandardError = true });
            }
            // Waits up to 50 × 100 ms, five seconds, for the display's socket file so the first
            // Setup run finds the server listening; after that the constructor returns whether or
            // not the file appeared.
            for (int i = 0; i < 50 && !File.Exists("/tmp/.X11-unix/X" + Name.Substring(1)); i++) System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// xUnit disposes the class fixture once the class's tests are done; WaitForExit keeps Xvfb
        /// from outliving the run.
        /// </summary>
        public void Dispose()
        {
            xvfb.Kill();
            xvfb.WaitForExit();
        }
    }

    /// <summary>
    /// A machine in a temp folder: Mono's registry (IIS 7 with ASP.NET and the metabase layer), the
    /// IIS stand-in's store, the Windows Installer stand-in's cache, and the installation media
    /// (Setup.exe with WebInterface-IIS.msi and the English language pack) in setup/. The product
    /// installs into "Web Interface" here (-p). Programs run under mono as child processes.
    /// </summary>
    internal sealed class Machine : InstallMachine
    {
        private readonly string display;

        /// <summary>
        /// base("setup") names the temp folder "setup-" plus a new GUID; the folder itself comes
        /// into being with the first directory created under it.
        /// </summary>
        public Machine(Display display) : base("setup")
        {
            this.display = display.Name;
            // Marks IIS as major version 7, with the ASP.NET and metabase components in the next
            // key, so Setup sees the IIS it needs.
            Value(@"software\microsoft\inetstp", "<value name=\"MajorVersion\" type=\"int\">7</value>");
            Value(@"software\microsoft\inetstp\components", "<value name=\"ASPNET\" type=\"int\">1</value><value name=\"Metabase\" type=\"int\">1</value>");
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Media(""));
            // GetFiles copies only the top-level files of the test binaries folder, which hold
            // Setup.exe, the package and the other tools run from Media.
            foreach (string f in Directory.GetFiles(bin)) File.Copy(f, Media(Path.GetFileName(f)));
            // The en language pack is a folder tree, so it is copied with cp -r; waiting for cp
            // makes the media complete before a test runs.
            Process.Start("cp", "-r \"" + Path.Combine(bin, "en") + "\" \"" + Media("") + "\"").WaitForExit();
        }

        public string Media(string relative) { return Path.Combine(Dir, "setup", relative); }

        public string Common(string relative) { return Path.Combine(Dir, "Web Interface", "5.1.1.0", relative); }

        /// <summary>
        /// Maps a registry key to its folder in reg/LocalMachine, lower-cased with backslashes
        /// turned into slashes, e.g. @"software\microsoft\inetstp" gives
        /// reg/LocalMachine/software/microsoft/inetstp.
        /// </summary>
        public string Key(string key) { return Path.Combine(Dir, "reg", "LocalMachine", key.ToLowerInvariant().Replace('\\', '/')); }

        /// <summary>
        /// Writes the given value elements as the key's whole values.xml, so a second call for the
        /// same key replaces the first one's values.
        /// </summary>
        public void Value(string key, string values)
        {
            Directory.CreateDirectory(Key(key));
            File.WriteAllText(Path.Combine(Key(key), "values.xml"), "<values>" + values + "</values>");
        }

        /// <summary>Runs Setup as an administrator would, installing under this machine's folder.</summary>
        public (int code, string output, string error) Install(params string[] args)
        {
            // Puts -p and the install folder before the caller's arguments, e.g. Install("-q",
            // "-noasc") runs Setup.exe -p "<Dir>/Web Interface" -q -noasc.
            string[] all = new string[args.Length + 2];
            all[0] = "-p";
            all[1] = Path.Combine(Dir, "Web Interface");
            args.CopyTo(all, 2);
            return Run(Media("Setup.exe"), all);
        }

        /// <summary>
        /// Run sets MONO_REGISTRY_PATH and IIS_STANDIN_STORE before calling this, so these
        /// variables come on top of them. The media folder goes first on PATH so programs found
        /// there win over the system's.
        /// </summary>
        protected override void SetEnvironment(StringDictionary variables)
        {
            variables["MSI_STANDIN_CACHE"] = Path.Combine(Dir, "msicache");
            variables["PATH"] = Media("") + ":" + Environment.GetEnvironmentVariable("PATH");
            variables["DISPLAY"] = display;
        }
    }

    /// <summary>
    /// IClassFixture gives every test of the class the same Display, so Xvfb starts once per class.
    /// </summary>
    public class SetupJobsTests : IClassFixture<Display>
    {
        private readonly Display display;

        public SetupJobsTests(Display display) { this.display = display; }

        [Fact]
        public void SilentInstallPutsTheProductInPlaceAndCreatesTheSite()
        {
            using (Machine m = new Machine(display))
            {
                // -noasc lets the install go ahead without the Administration Console, and -c
                // gives the site to create.
                var run = m.Install("-q", "-noasc", "-c", "WIDest=1:/Obrotro/farm,FarmName=Test");
                Assert.True(run.code == 0, run.error);

                Assert.True(File.Exists(m.Common("WI.zip")));
                Assert.True(File.Exists(m.Common("languages/en.lang")));
                Assert.Contains("Language=en", File.ReadAllText(m.Common("InstallLanguage.conf")));
                // The product's registry key records the common folder; TrimEnd drops any trailing
                // separator that Common("") leaves.
                Assert.Contains(m.Common("").TrimEnd('/'), File.ReadAllText(Path.Combine(m.Key(@"software\obrotro\web interface\5.1.1.0"), "values.xml")));
                Assert.Contains("Name:Test", File.ReadAllText(m.Site("Obrotro/farm/conf/WebInterface.conf")));
                // SiteMgr -i lists each site with its path lower-cased and its kind after a tab.
                Assert.Contains("1:/obrotro/farm\tWI", m.Run(m.Media("SiteMgr.exe"), "-i").output);
                // the installed site can be moved: its bootstrap.conf gives the site tool its auth point
                Assert.Equal(0, m.Run(m.Media("SiteMgr.exe"), "-m", "WICurrent=1:/Obrotro/farm,WIDest=1:/Obrotro/apps").code);

                // the package was localized from the language pack before it ran
                using (ZipArchive cached = ZipFile.OpenRead(Path.Combine(m.Dir, "msicache", "{2189FEE8-7DFD-44CD-801A-A9234E946900}.msi")))
                using (StreamReader control = new StreamReader(cached.GetEntry("Control.idt").Open()))
                {
                    // The cached package is a zip whose Control.idt table must already hold the
                    // English pack's strings.
                    string table = control.ReadToEnd();
                    Assert.Contains("license agreement for this product", table);
                    Assert.Contains("Please read the license agreement", table);
                }
            }
        }

        /// <summary>
        /// Installs an older version (5.0) from its own package, with the sites its site tool makes
        /// from the definitions; returns its registry key.
        /// </summary>
        private static string InstallOlderVersion(Machine m, params string[] sites)
        {
            // Builds the older package from the current one and the English pack, then installs it
            // and creates its sites.
            string old = Path.Combine(m.Dir, "old.msi");
            using (ZipArchive src = ZipFile.OpenRead(m.Media("WebInterface-IIS.msi")))
            using (ZipArchive dst = ZipFile.Open(old, ZipArchiveMode.Create))
            {
                foreach (ZipArchiveEntry e in src.Entries)
                {
                    using (Stream from = e.Open(), to = dst.CreateEntry(e.FullName).Open())
                    {
                        // Only .idt tables are rewritten; every other entry is copied byte for
                        // byte.
                        if (!e.Name.EndsWith(".idt")) { from.CopyTo(to); continue; }
                        string text = new StreamReader(from).ReadToEnd();
                        text = text.Replace("{2189FEE8-7DFD-44CD-801A-A9234E946900}", "{1C0D5F6E-0000-4000-8000-000000000050}").Replace("5.1.1.0", "5.0.0");
                        using (StreamWriter w = new StreamWriter(to)) w.Write(text);
                    }
                }
                // Adds the en pack's files under Files/WebInterfaceFolder/, keeping their paths
                // relative to the pack folder.
                foreach (string f in Directory.GetFiles(m.Media("en"), "*", SearchOption.AllDirectories))
                    dst.CreateEntryFromFile(f, "Files/WebInterfaceFolder/" + f.Substring(m.Media("en").Length + 1));
            }
            Assert.Equal(0, m.Run(m.Media("MsiStandIn.exe"), "/i", old, "/qn", "CTX_SITEMGR_LOCATION=" + Path.Combine(m.Dir, "Web Interface")).code);
            string oldKey = m.Key(@"software\obrotro\web interface\5.0.0"), newKey = m.Key(@"software\obrotro\web interface\5.1.1.0");
            Directory.CreateDirectory(newKey);
            File.Copy(Path.Combine(oldKey, "values.xml"), Path.Combine(newKey, "values.xml"));
            foreach (string site in sites) Assert.Equal(0, m.Run(m.Media("SiteMgr.exe"), "-c", site).code);
            Directory.Move(Path.Combine(newKey, "sites"), Path.Combine(oldKey, "sites"));
            Directory.Delete(newKey, true);
            return oldKey;
        }

        [Fact]
        public void UpgradeMovesTheSitesOfAnOlderInstallation()
        {
            using (Machine m = new Machine(display))
            {
                string oldKey = InstallOlderVersion(m, "WIDest=1:/Obrotro/farm,FarmName=OldFarm");

                var run = m.Install("-q", "-noasc");
                Assert.True(run.code == 0, run.error);

                Assert.Contains("1:/obrotro/farm\tWI", m.Run(m.Media("SiteMgr.exe"), "-i").output);
                Assert.Contains("Name:OldFarm", File.ReadAllText(m.Site("Obrotro/farm/conf/WebInterface.conf")));
                // After the upgrade no trace of 5.0 may remain: not its key, its common folder or
                // its uninstall entry.
                Assert.False(Directory.Exists(oldKey));
                Assert.False(Directory.Exists(Path.Combine(m.Dir, "Web Interface", "5.0.0")));
                Assert.False(Directory.Exists(m.Key(@"software\microsoft\windows\currentversion\uninstall\{1C0D5F6E-0000-4000-8000-000000000050}")));
            }
        }

        [Fact]
        public void UpgradeTakesTheConfigurationOfRemoteSitesThatTheConfigurationServiceHas()
        {
            using (Machine m = new Machine(display))
            {
                InstallOlderVersion(m, "WIDest=1:/Obrotro/served,FarmName=OldFarm", "WIDest=1:/Obrotro/unserved,FarmName=OldFarm");
                // both sites take their configuration from the Configuration Service beside the
                // farm stand-in, which keeps the first one's only
                string served = Regex.Match(File.ReadAllText(m.Site("Obrotro/served/conf/bootstrap.conf")), "SiteIDRoot=(.*)").Groups[1].Value.Trim();
                // The service's data holds a configuration only for the served site's SiteIDRoot,
                // so only that site can get one back.
                string data = Path.Combine(m.Dir, "farm.xml");
                new XElement("Farm", new XElement("Site", new XAttribute("id", served),
                    new XElement("File", new XAttribute("name", "WebInterface.conf"), "Farm1=127.0.0.1,Name:RemoteFarm,XMLPort:8080"))).Save(data);
                // The same arguments StartFarm passes without a certificate; farm.Port gives the
                // port actually bound once started.
                FarmService farm = new FarmService(FarmData.Load(data), 0, -1, null);
                farm.Start();
                foreach (string site in new[] { "served", "unserved" })
                {
                    string bootstrap = m.Site("Obrotro/" + site + "/conf/bootstrap.conf");
                    // Points each site's bootstrap at the service and deletes its local
                    // configuration, so the upgrade has to fetch it.
                    File.WriteAllText(bootstrap, File.ReadAllText(bootstrap).Replace("ConfigurationLocation=WebInterface.conf", "ConfigurationLocation=127.0.0.1,Port:" + farm.Port + ",Transport:HTTP,SSLRelayPort:443"));
                    File.Delete(m.Site("Obrotro/" + site + "/conf/WebInterface.conf"));
                }

                var run = m.Install("-q", "-noasc");
                // Stopped before any assertion so a failing check does not leave the service
                // running.
                farm.Stop();
                Assert.True(run.code == 0, run.error);

                Assert.Contains("Name:RemoteFarm", File.ReadAllText(m.Site("Obrotro/served/conf/WebInterface.conf")));
                string unserved = File.ReadAllText(m.Site("Obrotro/unserved/conf/WebInterface.conf"));
                // The unserved site still ends with a local configuration, with a Name but not the
                // service's, and its bootstrap pointing at the local file again.
                Assert.DoesNotContain("RemoteFarm", unserved);
                Assert.Contains("Name:", unserved);
                Assert.Contains("ConfigurationLocation=WebInterface.conf", File.ReadAllText(m.Site("Obrotro/unserved/conf/bootstrap.conf")));
            }
        }

        [Fact]
        public void LanguagePackInstallsItsLanguage()
        {
            using (Machine m = new Machine(display))
            {
                // Makes a German pack from a copy of the English one, renaming its .lang file and
                // its install folder and giving the .lang file one line.
                Process.Start("cp", "-r \"" + m.Media("en") + "\" \"" + m.Media("de") + "\"").WaitForExit();
                File.Move(m.Media("de/languages/en.lang"), m.Media("de/languages/de.lang"));
                File.WriteAllText(m.Media("de/languages/de.lang"), "Deutsch\n");
                Directory.Move(m.Media("de/install/en"), m.Media("de/install/de"));

                var run = m.Install("-q", "-noasc", "-l", "de", "-c", "WIDest=1:/Obrotro/farm");
                Assert.True(run.code == 0, run.error);

                Assert.Equal("Deutsch", File.ReadAllText(m.Common("languages/de.lang")).Trim());
                Assert.True(File.Exists(m.Common("install/de/properties/sitelib.properties")));
                Assert.Contains("Language=de", File.ReadAllText(m.Common("InstallLanguage.conf")));
                Assert.Contains("DefaultLocale=de", File.ReadAllText(m.Site("Obrotro/farm/conf/bootstrap.conf")));
            }
        }

        [Fact]
        public void BadOptionsPrintTheUsageErrorAndInstallNothing()
        {
            using (Machine m = new Machine(display))
            {
                // No -q is needed: the bad option is refused and the call returns a non-zero code.
                var bad = m.Install("-c", "WIDest=1:/Obrotro/farm", "-x");
                Assert.NotEqual(0, bad.code);
                Assert.Contains("Invalid option: -x. Use -h for help.", bad.error);

                // the Administration Console is looked for unless -noasc says not to
                var noConsole = m.Install("-q", "-c", "WIDest=1:/Obrotro/farm");
                Assert.NotEqual(0, noConsole.code);
                Assert.Contains("Administration console not found", noConsole.error);
                // The missing common folder shows the run without the Administration Console
                // installed nothing.
                Assert.False(Directory.Exists(m.Common("")));
            }
        }

        [Fact]
        public void SetupRepairsAnInstallationAndUninstallsItWithItsSites()
        {
            using (Machine m = new Machine(display))
            {
                // Registers an Administration Console version so Setup finds one without -noasc.
                m.Value(@"software\obrotro\asc\webinterface", "<value name=\"Version\" type=\"string\">5.0.2</value>");
                Assert.Equal(0, m.Install("-q", "-c", "WIDest=1:/Obrotro/farm").code);
                // Deleting WI.zip lets the next Setup -q run show that it repaired the
                // installation.
                File.Delete(m.Common("WI.zip"));

                Assert.Equal(0, m.Run(m.Media("Setup.exe"), "-q").code);
                Assert.True(File.Exists(m.Common("WI.zip")));

                var run = m.Run(m.Media("Setup.exe"), "-q", "-u");
                Assert.True(run.code == 0, run.error);
                Assert.False(Directory.Exists(m.Site("Obrotro/farm")));
                Assert.False(File.Exists(m.Common("WI.zip")));
                Assert.False(File.Exists(m.Common("InstallLanguage.conf")));
                // The product key's values.xml is kept, but uninstalling drops its Common Files
                // Location value.
                Assert.DoesNotContain("Common Files Location", File.ReadAllText(Path.Combine(m.Key(@"software\obrotro\web interface\5.1.1.0"), "values.xml")));
                Assert.Equal("", m.Run(m.Media("SiteMgr.exe"), "-i").output);

                // an interactive uninstall without the progress window (-noui) ends the same way
                Assert.Equal(0, m.Install("-q", "-c", "WIDest=1:/Obrotro/farm").code);
                // Preset as a failure, so if the thread has not finished within the minute the
                // assertion fails with this message. A background thread keeps a hung Setup from
                // holding the test process open.
                var noUi = (code: -1, output: "", error: "Setup -noui -u still runs after a minute");
                Thread uninstall = new Thread(() => noUi = m.Run(m.Media("Setup.exe"), "-noui", "-u")) { IsBackground = true };
                uninstall.Start();
                uninstall.Join(60000);
                Assert.True(noUi.code == 0, noUi.error);
                Assert.False(Directory.Exists(m.Site("Obrotro/farm")));
            }
        }
    }
}
