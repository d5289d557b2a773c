/*
 * Runs rules of the install library in-process: command-line option parsing, parsing and
 * validation of NT site definition strings, finding language packs as folders and zips, and log
 * filtering by severity. The static constructor installs NTUtil through Util.setUtil before any
 * test runs. PlainEnvironment supplies the NT factories that Options and the definitions use.
 * CodeOf turns an expected SiteLibException into its error number, so each refusal is checked by
 * code rather than by message.
 */
using System;
using System.IO;
using com.obrotro.wi.install;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.languagePack;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.site;
using Xunit;

namespace Install.Tests
{
    /// <summary>The rules SiteMgr's jobs rest on, run in-process.</summary>
    public class InstallRulesTests
    {
        /// <summary>
        /// An ActionEnvironment wired with the NT option and site definition factories and
        /// NTSiteProcessor as the processor class. Options writes settings it parses into it, such
        /// as the language read back in the options test.
        /// </summary>
        private sealed class PlainEnvironment : ActionEnvironment
        {
            public PlainEnvironment() : base(new NTOptionFactory(), new NTSiteDefinitionFactory(), java.lang.Class.FromType(typeof(NTSiteProcessor)))
            {
            }
        }

        /// <summary>
        /// A static constructor runs once, before the class is first used, so the util is set
        /// before any test reaches the library.
        /// </summary>
        static InstallRulesTests()
        {
            Util.setUtil(new NTUtil());
        }

        /// <summary>
        /// ThrowsAny also accepts subclasses, such as the NTSiteLibException expected for a bad IIS
        /// location. It fails the test when nothing is thrown.
        /// </summary>
        private static int CodeOf(Action action)
        {
            return Assert.ThrowsAny<SiteLibException>(action).getErrorCode();
        }

        [Fact]
        public void OptionsKeepTheOnlyOptionRuleAndTakeTheirParameters()
        {
            PlainEnvironment env = new PlainEnvironment();
            // ToString joins the names of the parsed options with ", ".
            Assert.Equal("Info, Quiet", new Options(new[] { "-i", "-q" }, env).ToString());
            // -i may be combined with -q but not with -u, which gives MUST_HAVE_SINGLE_OPTION.
            Assert.Equal(SiteLibException.MUST_HAVE_SINGLE_OPTION.errorNum, CodeOf(() => new Options(new[] { "-i", "-u" }, env)));
            Assert.Equal(SiteLibException.INVALID_OPTION.errorNum, CodeOf(() => new Options(new[] { "-r" }, env)));
            // Options are case-sensitive: -I is not taken as -i.
            Assert.Equal(SiteLibException.INVALID_OPTION.errorNum, CodeOf(() => new Options(new[] { "-I" }, env)));
            // -wep collects the arguments after it. The lone "-" between them does not appear in
            // the result "a b".
            Assert.Equal("Write extra parameters: a b", new Options(new[] { "-wep", "a", "-", "b" }, env).ToString());
            // -x, refused on its own elsewhere, raises nothing here after "-". The language is
            // still taken as de.
            new Options(new[] { "-l", "de", "-", "-x" }, env);
            Assert.Equal("de", env.getLanguage());
        }

        [Fact]
        public void NTSiteDefinitionsReadLocationsServicesAndSettings()
        {
            NTSiteDefinitionFactory factory = new NTSiteDefinitionFactory();
            // The definition is comma-separated Key=Value pairs. Keys and values are matched
            // without regard to case, as xmlsprotocol and the lower-case values show.
            NTSiteDefinition def = (NTSiteDefinition)factory.getSiteDefinition("WIDest=IIS://localhost/W3SVC/1/ROOT/Obrotro/farm, XMLService=h1:8080;h2, xmlsprotocol=https, WIDefaultSite=Yes, AuthenticationPoint=adfs, AllowUserPasswordChange=expired-only", "c");
            Assert.Equal("1:/Obrotro/farm", def.get("WIDest").ToString());
            // Hosts are separated by ';'. The port 8080, given on the first host only, applies to
            // the whole farm. The https protocol gives Transport HTTPS and SSL relay port 443.
            Assert.Equal("h1,h2,Port:8080,Transport:HTTPS,SSLRelayPort:443", ((ServiceSource)def.get("XMLService")).getBootstrapConfigString());
            // "Yes" becomes the shared Boolean.TRUE instance itself, not just an equal value.
            Assert.Same(java.lang.Boolean.TRUE, def.get("WIDefaultSite"));
            // Values are normalised to a canonical case: adfs gives ADFS and expired-only gives
            // Expired-Only.
            Assert.Equal("ADFS", ((AuthPoint)def.get("AuthenticationPoint")).getAuthPointType());
            Assert.Equal("Expired-Only", def.getString("AllowUserPasswordChange"));
            // Without a FarmName key the farm is named Farm1.
            Assert.Equal("Farm1", def.getString("FarmName"));
            Assert.True(def.requiresSiteReinstall());
            // A definition with UpgradeCode and WIDefaultSite=No does not ask for a site
            // reinstall, unlike the one above.
            Assert.False(((NTSiteDefinition)factory.getSiteDefinition("UpgradeCode={1},WIDefaultSite=No", "n")).requiresSiteReinstall());

            // The '*' in the location is refused with the NT-specific code.
            Assert.Equal(NTSiteLibException.INVALID_IIS_LOCATION.errorNum, CodeOf(() => factory.getSiteDefinition("WIDest=1:/a*b", "c")));
            Assert.Equal(SiteLibException.INVALID_PORT.errorNum, CodeOf(() => factory.getSiteDefinition("XMLService=h1,XMLSPort=0", "c")));
            // Hosts of one farm with different ports (80 and 81) are refused.
            Assert.Equal(SiteLibException.DIFFERING_XML_PORTS_IN_FARM.errorNum, CodeOf(() => factory.getSiteDefinition("XMLService=a:80;b:81", "c")));
            Assert.Equal(SiteLibException.INVALID_AUTH_POINT.errorNum, CodeOf(() => factory.getSiteDefinition("AuthenticationPoint=Kerberos", "c")));
            // WIDefaultSite takes only a yes or no value, so "maybe" is an invalid pair.
            Assert.Equal(SiteLibException.INVALID_SITE_DEFINITION_PAIR.errorNum, CodeOf(() => factory.getSiteDefinition("WIDefaultSite=maybe", "c")));
            // A key with no '=' and no value makes the whole definition invalid.
            Assert.Equal(SiteLibException.INVALID_SITE_DEFINITION.errorNum, CodeOf(() => factory.getSiteDefinition("WIDest", "c")));
        }

        [Fact]
        public void LanguagePacksAreFoundAsFoldersAndZipsTwoLevelsDown()
        {
            // A unique folder name per run keeps runs apart. The finally block deletes it even
            // when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "packs-" + Guid.NewGuid().ToString("N"));
            try
            {
                // A pack as a plain folder: de/languages/de.lang, one level below the location.
                Write(Path.Combine(dir, "de", "languages", "de.lang"), "Deutsch");
                // The fr pack is built as a folder, zipped into more/fr.zip, and the folder is
                // then deleted. Only the zip, two levels below the location, is left to be found.
                Write(Path.Combine(dir, "zipped", "fr", "languages", "fr.lang"), "Fran\u00e7ais\n");
                Write(Path.Combine(dir, "zipped", "fr", "install", "fr", "x.txt"), "bonjour");
                Directory.CreateDirectory(Path.Combine(dir, "more"));
                System.IO.Compression.ZipFile.CreateFromDirectory(Path.Combine(dir, "zipped", "fr"), Path.Combine(dir, "more", "fr.zip"));
                Directory.Delete(Path.Combine(dir, "zipped"), true);
                Write(Path.Combine(dir, "nopack", "readme.txt"), "not a pack");

                LanguagePackManager manager = new LanguagePackManager();
                manager.addLanguagePackLocation(dir);
                java.util.SortedMap packs = manager.getAvailableLangPacks();
                // The map is sorted, so de comes before fr.
                Assert.Equal(new object[] { "de", "fr" }, packs.keySet().toArray());
                LanguagePack fr = (LanguagePack)packs.get("fr");
                Assert.IsType<ZippedLanguagePack>(fr);
                // The trailing newline of fr.lang is not part of the description.
                Assert.Equal("Fran\u00e7ais", fr.getLangDesc());
                Assert.Equal("Deutsch", ((LanguagePack)packs.get("de")).getLangDesc());
                // Files are read from inside the zip through getFile with a forward-slash path.
                java.io.BufferedReader text = new java.io.BufferedReader(com.obrotro.wi.util.StreamRWFactory.getInputStreamReader(fr.getFile("install/fr/x.txt").getInputStream(), "UTF8"));
                Assert.Equal("bonjour", text.readLine());
                // The locale fr_CA falls back to the fr pack. Same checks that it is the instance
                // held in the map.
                Assert.Same(fr, manager.getLanguagePack(new java.util.Locale("fr", "CA")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheLogKeepsWarningsAndErrorsAndInfoOnlyWhenVerbose()
        {
            // GetTempFileName creates an empty file, which becomes the log.
            string file = Path.GetTempFileName();
            Logger log = Logger.getLogger();
            log.setLogFile(file, false);
            // Before setMaxSeverity(INFO), INFO messages are left out but ERROR is kept.
            log.log(this, "quiet info", MessageSeverity.INFO);
            log.log(this, "an error", MessageSeverity.ERROR);
            log.setMaxSeverity(MessageSeverity.INFO);
            log.log(this, "verbose info", MessageSeverity.INFO);
            log.setMaxSeverity(MessageSeverity.WARNING);
            // FileShare.ReadWrite lets the read share the file with the logger, which still has it
            // set as its log file.
            using (StreamReader r = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string text = r.ReadToEnd();
                Assert.DoesNotContain("quiet info", text);
                // An entry is "[ ERROR ] ", then the full type name of the object passed first,
                // then the message.
                Assert.Contains("[ ERROR ] Install.Tests.InstallRulesTests: an error", text);
                Assert.Contains("verbose info", text);
            }
        }

        /// <summary>
        /// Creates missing parent folders before writing.
        /// </summary>
        private static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }
    }
}
