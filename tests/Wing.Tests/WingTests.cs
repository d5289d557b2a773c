/*
 * Tests single parts without a farm: building an ICA file from a template and launch info, the
 * template reader's strictness switch, and parsing wire names into constants. Further tests cover
 * query inspection and filtering, service selection after failures, and ResourceShield keeping
 * changes out of the resource it wraps.
 */
using com.obrotro.authentication;
using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.mpssourceimpl;
using com.obrotro.wing.core.wingimpl;
using com.obrotro.wing.types;
using com.obrotro.wing.util.serviceselector;
using Xunit;

namespace Wing.Tests
{
    public class WingTests
    {
        /// <summary>
        /// The placeholder marks the application's entries in the template; fromLaunchInfo replaces
        /// it with the friendly name, Note Pad in the expected text.
        /// </summary>
        private const string APP = ICAFile.APPNAME_PLACEHOLDER;

        [Fact]
        public void IcaFileIsBuiltFromTheTemplateWithAddressTicketAndSettings()
        {
            // The remark line does not reach the output.
            ICAFile template = ICAFile.fromReader(new java.io.StringReader(
                "[WFClient]\r\nVersion=2\r\n; remark\r\n[ApplicationServers]\r\n" + APP + "=\r\n[" + APP + "]\r\nTransportDriver=TCP/IP\r\nDesiredColor=4\r\n"), true);
            AppLaunchInfo info = new AppLaunchInfo();
            info.setInternalName("Notepad");
            info.setFriendlyName("Note Pad");
            info.setServerAddress(new ServiceAddress("127.0.0.1", 1494));
            info.setAccessToken(new MPSAuthTicket("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123", new AccountIdentity("user", "DOM", AccountIdentity.TYPE_NT)));
            info.setColorDepth(ColorDepth.COLOR_TRUE);
            info.setSeamless(true);
            info.setCGPEnabled(true);
            // A CGP address with only a port is written with * as the host.
            info.setCGPAddress(new ServiceAddress(2598));

            ICAFile ica = ICAFile.fromLaunchInfo(info, null, template);

            Assert.Equal("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123", ica.getValue(APP, "LogonTicket"));
            // Lookup ignores case: the template wrote DesiredColor and the test asks for
            // desiredcolor.
            Assert.Equal("4", ica.getValue(APP, "desiredcolor"));   // the template overrides the launch
            string text = ica.ToString();
            // Generated entries come first in the section, and the template's own entries, such as
            // TransportDriver, follow them.
            Assert.StartsWith("[WFClient]\r\nVersion=2\r\n[ApplicationServers]\r\nNote Pad=\r\n[Note Pad]\r\nAddress=127.0.0.1:1494\r\nInitialProgram=#Notepad\r\n", text);
            Assert.Contains("\r\nTWIMode=On\r\n", text);
            Assert.Contains("\r\nCGPAddress=*:2598\r\n", text);
            Assert.EndsWith("\r\nTransportDriver=TCP/IP\r\n", text);
        }

        [Fact]
        public void IcaTemplateReaderSkipsOrRefusesMalformedLines()
        {
            // The middle line has no = and is malformed; spaces around = are trimmed and lookups
            // ignore case.
            string text = "[A]\r\nno pair here\r\nx = 1\r\n";
            Assert.Equal("1", ICAFile.fromReader(new java.io.StringReader(text), true).getValue("a", "X"));
            // With false as the second argument the same text makes fromReader throw instead of
            // skipping the bad line.
            Assert.Throws<java.io.IOException>(() => ICAFile.fromReader(new java.io.StringReader(text), false));
        }

        [Fact]
        public void TypesafeEnumsParseTheirWireNames()
        {
            // Wire names differ from constant names: ICA30 gives ICA_30, and lower-case rade is
            // accepted.
            Assert.Same(ClientType.ICA_30, ClientType.fromString("ICA30"));
            Assert.Same(AppAccessMethod.STREAMING, ClientType.fromString("rade").getAppAccessMethod());
            // Unknown names and null give null rather than throwing.
            Assert.Null(ClientType.fromString("all"));
            Assert.Null(CacheType.fromString(null));
            Assert.Same(StreamingLicenseType.OFFLINE_STREAMING, StreamingLicenseType.fromString(StreamingLicenseType.OFFLINE_STREAMING.ToString()));
            Assert.Same(MessageType.WARNING, MessageType.fromString("warning"));
            Assert.Same(MPSServiceCapabilityType.LAUNCH_REFERENCE, MPSServiceCapabilityType.parse("Launch-Reference"));
            Assert.Null(MPSServiceCapabilityType.parse("launch"));
        }

        [Fact]
        public void QueriesSelectByTypeAndFarmAndById()
        {
            Query query = new Query();
            // Inspection reports apps and documents for FarmA, and the filter keeps only FarmA's
            // application, so the two type rules are alternatives and the farm rule must hold as
            // well.
            query.addRule(new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.MPS.Application"));
            query.addRule(new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.MPS.Document"));
            query.addRule(new QueryRule("Obrotro.NameOfSource", QueryOperator.HAS_VALUE, "FarmA"));

            QueryInspectionInfo a = QueryInspectionInfo.inspectQuery(query, "FarmA");
            Assert.True(a.isFarmSelected() && a.getPublishedApps() && a.getPublishedDocs());
            Assert.False(a.getPublishedDesktops() || a.getSessions());
            Assert.False(QueryInspectionInfo.inspectQuery(query, "FarmB").isFarmSelected());

            Resource[] found = query.filter(new Resource[] {
                resource("Obrotro.MPS.Application", "FarmA"), resource("Obrotro.MPS.Desktop", "FarmA"), resource("Obrotro.MPS.Application", "FarmB") });
            Assert.Single(found);
            Assert.Equal("FarmA", found[0].getAttributeString("Obrotro.NameOfSource"));

            Query byId = new Query();
            // An id alone selects the type and the farm through its prefix and farm part; FarmAB
            // does not match FarmA.
            byId.addRule(new QueryRule("Obrotro.Id", QueryOperator.HAS_VALUE, MPSNamespacePrefix.DESKTOP + "FarmA.Win7"));
            QueryInspectionInfo d = QueryInspectionInfo.inspectQuery(byId, "FarmA");
            Assert.True(d.getPublishedDesktops() && d.isFarmSelected());
            Assert.False(QueryInspectionInfo.inspectQuery(byId, "FarmAB").isFarmSelected());
            Assert.Equal(new Query(query), query);
        }

        [Fact]
        public void ServicePoolPassesOverFailedServicesAcrossOperations()
        {
            java.util.List services = new java.util.ArrayList();
            services.add("xml1");
            services.add("xml2");
            // Selectors from one pool share failure marks: a service marked failed by one selector
            // is skipped by the next.
            ServicePool pool = new ServicePool(services);
            ServiceSelector first = pool.getServiceSelector();
            first.markFailed(first.getService());
            Assert.Equal("xml2", first.getService());
            first.markTried("xml2");
            Assert.Null(first.getService());
            // A new selector skips the failed xml1 but offers xml2 again, because markTried held
            // only for the first selector.
            Assert.Equal("xml2", pool.getServiceSelector().getService());

            // With 0 as the second argument, the next selector offers xml1 again despite its
            // failure mark.
            ServicePool retrying = new ServicePool(services, 0);
            retrying.getServiceSelector().markFailed("xml1");
            Assert.Equal("xml1", retrying.getServiceSelector().getService());
        }

        [Fact]
        public void ShieldKeepsChangesFromTheCachedResource()
        {
            Resource cached = resource("Obrotro.MPS.Application", "FarmA");
            // Writes and removals land on the shield only, while equality still goes by id.
            ResourceShield shield = new ResourceShield(cached);
            shield.setAttribute("Obrotro.NameOfSource", "FarmB");
            shield.removeAttribute("Obrotro.ResourceType");
            Assert.Equal("FarmA", cached.getAttributeString("Obrotro.NameOfSource"));
            Assert.Null(shield.getAttributeValues("Obrotro.ResourceType"));
            Assert.Equal(cached, shield);   // same id
        }

        private static Resource resource(string type, string farm)
        {
            // The id joins type and farm with a colon, so each type and farm pair gives a distinct
            // resource.
            Resource r = new ResourceImpl();
            r.setAttribute("Obrotro.ResourceType", type);
            r.setAttribute("Obrotro.NameOfSource", farm);
            r.setAttribute("Obrotro.Id", type + ":" + farm);
            return r;
        }
    }
}
