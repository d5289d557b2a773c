/*
 * Tests for the generated XML marshallers across several protocols. Request objects are built in
 * code, written with MarshallMessageUTF8 and read back with MessageDataReceived, and the text is
 * compared at each step. Other tests feed hand-written documents through the byte, stream and
 * no-wrapper readers and check the typed fields that come out. A last group checks that broken or
 * mismatched documents give null, with the parser's exception kept on the marshaller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.obrotro.xml.rt;
using Xunit;
using ADM = com.obrotro.xml.AdminProtocol;
using CFG = com.obrotro.xml.ConfigProtocol;
using MC = com.obrotro.xml.MachineControlProtocol;
using NF = com.obrotro.xml.NFuseProtocol;
using PNA = com.obrotro.xml.PNAgentProtocol;
using RADE = com.obrotro.xml.RadeProtocol;
using STA = com.obrotro.xml.GalretiaSTAProtocol;
using WING = com.obrotro.xml.WINGProviderChainConfig;

public class XmlProtocolTests
{
	/// <summary>
	/// MessageDataReceived takes Java-style signed bytes. The CLR allows this cast between
	/// same-sized integer arrays, so the UTF-8 buffer is viewed as sbyte[] without a conversion
	/// loop.
	/// </summary>
	static sbyte[] Utf8(string xml) { return (sbyte[]) (Array) Encoding.UTF8.GetBytes(xml); }

	/// <summary>
	/// Wraps the same bytes in a Java input stream so the tests can reach the stream overload of
	/// MessageDataReceived.
	/// </summary>
	static java.io.InputStream Stream(string xml) { return new java.io.ByteArrayInputStream(Utf8(xml)); }

	/// <summary>
	/// The marshaller constructors take boxed Java Integers. The pair (5, 1) turns up as
	/// version="5.1" in the expected headers.
	/// </summary>
	static java.lang.Integer I(int v) { return new java.lang.Integer(v); }

	/// <summary>
	/// Shared fixture that fills two repeated ID elements, attributes and text. The password holds
	/// &amp;, &lt; and &gt;, so every request built from it also exercises escaping.
	/// </summary>
	static NF.Credentials Credentials()
	{
		NF.Credentials c = new NF.Credentials();
		// Both array slots must be created before their fields are set, because a new array holds
		// only nulls.
		c.ID = new NF.ID[] { new NF.ID(), new NF.ID() };
		c.ID[0].type = "sid"; c.ID[0].Value = "S-1";
		c.ID[1].type = "sid"; c.ID[1].Value = "S-2";
		c.UserName = "alice";
		c.Password = new NF.Password(); c.Password.encoding = "cleartext"; c.Password.PasswordText = "p&<w>";
		c.Domain = new NF.Domain(); c.Domain.type = "NT"; c.Domain.w = "CORP";
		return c;
	}

	static NF.SessionContext Context()
	{
		NF.SessionContext s = new NF.SessionContext();
		s.SessionContextEntry = new NF.SessionContextEntry[] { new NF.SessionContextEntry() };
		s.SessionContextEntry[0].name = "CtxAccessCondition"; s.SessionContextEntry[0].Value = "ag1";
		return s;
	}

	/// <summary>
	/// Pins the exact text: attributes inside the start tag, child elements in declaration order,
	/// and no whitespace between tags.
	/// </summary>
	[Fact]
	public void RequestIsWrittenWithAttributesElementsAndTextInFieldOrder()
	{
		NF.RequestValidateCredentials r = new NF.RequestValidateCredentials();
		r.Credentials = Credentials();
		NF.NFuseProtocolMarshaller m = new NF.NFuseProtocolMarshaller(I(5), I(1));
		string xml = m.MarshallMessageUTF8(r);
		Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE NFuseProtocol SYSTEM \"NFuse.dtd\"><NFuseProtocol version=\"5.1\">"
			+ "<RequestValidateCredentials><Credentials><ID type=\"sid\">S-1</ID><ID type=\"sid\">S-2</ID><UserName>alice</UserName>"
			+ "<Password encoding=\"cleartext\">p&amp;&lt;w&gt;</Password><Domain type=\"NT\">CORP</Domain></Credentials>"
			+ "</RequestValidateCredentials></NFuseProtocol>", xml);
		// Reading the text this marshaller just wrote must rebuild the same type with the second
		// array element intact.
		NF.RequestValidateCredentials back = (NF.RequestValidateCredentials) m.MessageDataReceived(Utf8(xml));
		Assert.Equal("p&<w>", back.Credentials.Password.PasswordText);
		Assert.Equal("S-2", back.Credentials.ID[1].Value);
	}

	/// <summary>
	/// Each row is a marshaller, a request and the header its document must start with. All eight
	/// NF rows share one marshaller, and the address and ticket objects are shared between
	/// requests, so writing must not depend on where a child object came from.
	/// </summary>
	public static IEnumerable<object[]> Requests()
	{
		NF.NFuseProtocolMarshaller nf = new NF.NFuseProtocolMarshaller(I(5), I(1));
		NF.ClientAddress address = new NF.ClientAddress(); address.addresstype = "dot"; address.content = "127.0.0.1";
		NF.Tickets tickets = new NF.Tickets(); tickets.Ticket = new NF.Ticket[] { new NF.Ticket() };
		tickets.Ticket[0].tag = "t1"; tickets.Ticket[0].Text = "0123456789";

		NF.RequestAppData appData = new NF.RequestAppData();
		appData.Scope = new NF.Scope(); appData.Scope.traverse = "subtree"; appData.Scope.Value = "Apps";
		// Repeated string elements are plain string arrays; the order given here is the order
		// written.
		appData.DesiredDetails = new string[] { "defaults", "icon" };
		appData.DesiredIconData = new NF.DesiredIconData[] { new NF.DesiredIconData() };
		appData.DesiredIconData[0].size = "32"; appData.DesiredIconData[0].bpp = "8"; appData.DesiredIconData[0].format = "raw";
		appData.ServerType = new string[] { "all" }; appData.ClientType = new string[] { "ica30", "content" };
		appData.Credentials = Credentials(); appData.ClientName = "WS1"; appData.ClientAddress = address;
		appData.SessionContext = Context(); appData.CRC = "0";

		NF.RequestAddress req = new NF.RequestAddress();
		req.Name = new NF.Name(); req.Name.AppName = "Notepad"; req.ClientName = "WS1"; req.ClientAddress = address;
		// Only the attribute is set, so this covers an element that carries attributes but no
		// content.
		req.ServerAddress = new NF.ServerAddress(); req.ServerAddress.addresstype = "dns-port";
		req.Flags = new string[] { "no-load-bias" }; req.Credentials = Credentials(); req.ClientType = "ica30";
		req.ClientCookie = new NF.ClientCookie[] { new NF.ClientCookie() };
		req.ClientCookie[0].name = "c"; req.ClientCookie[0].target = "t"; req.ClientCookie[0].u = "v";

		NF.RequestLaunchRef launchRef = new NF.RequestLaunchRef();
		launchRef.LaunchRefType = "ICA"; launchRef.TicketTag = "t1"; launchRef.DeviceId = "d1";
		launchRef.SessionContext = Context(); launchRef.Credentials = Credentials(); launchRef.TimetoLive = "200";

		NF.RequestReconnectSessionData reconnect = new NF.RequestReconnectSessionData();
		reconnect.Credentials = Credentials(); reconnect.ClientName = "WS1"; reconnect.DeviceId = "d1";
		reconnect.ServerType = new string[] { "win32" }; reconnect.ClientType = new string[] { "ica30" };
		reconnect.SessionType = new string[] { "disconnected", "active" };

		NF.RequestDisconnectUserSessions disconnect = new NF.RequestDisconnectUserSessions();
		disconnect.Credentials = Credentials(); disconnect.ClientName = "WS1"; disconnect.Tickets = tickets;
		NF.RequestLogoffUserSessions logoff = new NF.RequestLogoffUserSessions();
		logoff.Credentials = Credentials(); logoff.ServerType = new string[] { "all" }; logoff.Tickets = tickets;

		NF.RequestTicket ticket = new NF.RequestTicket();
		ticket.Credentials = Credentials(); ticket.TicketType = new NF.TicketType(); ticket.TicketType.Text = "CredentialUpdate";
		ticket.TimetoLive = "200";

		string nfHead = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE NFuseProtocol SYSTEM \"NFuse.dtd\"><NFuseProtocol version=\"5.1\">";
		// RequestCapabilities is sent with no fields set, covering a message that writes as an
		// empty element.
		foreach (XmlMessage r in new XmlMessage[] { appData, req, launchRef, reconnect, disconnect, logoff, ticket, new NF.RequestCapabilities() })
		{
			yield return new object[] { nf, r, nfHead };
		}

		MC.RequestPowerOffMachine powerOff = new MC.RequestPowerOffMachine();
		powerOff.MachineName = "DESK1";
		powerOff.Credentials = new MC.Credentials(); powerOff.Credentials.UserName = "alice";
		powerOff.Credentials.Domain = new MC.Domain(); powerOff.Credentials.Domain.type = "NT"; powerOff.Credentials.Domain.domain = "CORP";
		powerOff.SessionContext = new MC.SessionContext(); powerOff.SessionContext.SessionContextEntry = new MC.SessionContextEntry[] { new MC.SessionContextEntry() };
		powerOff.SessionContext.SessionContextEntry[0].name = "n"; powerOff.SessionContext.SessionContextEntry[0].content = "v";
		// Each of the other protocols gets a single row. Its header carries its own DOCTYPE name
		// and a version built from the constructor arguments.
		yield return new object[] { new MC.MachineControlProtocolMarshaller(I(1), I(0)), powerOff, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE MachineControlProtocol SYSTEM \"MachineControl.dtd\"><MachineControlProtocol version=\"1.0\"><RequestPowerOffMachine>" };

		STA.RequestTicket staTicket = new STA.RequestTicket();
		staTicket.AllowedTicketType = new string[] { "STA-v1" };
		staTicket.TicketData = new STA.TicketData(); staTicket.TicketData.Value = new STA.Value[] { new STA.Value(), new STA.Value() };
		staTicket.TicketData.Value[0].name = "CGPAddress"; staTicket.TicketData.Value[0].value = "10.0.0.1:2598";
		staTicket.TicketData.Value[1].name = "UserName"; staTicket.TicketData.Value[1].value = "alice";
		// A boolean field, so round-tripping also covers text-to-bool conversion.
		staTicket.Control = new STA.Control(); staTicket.Control.Refreshable = true;
		yield return new object[] { new STA.GalretiaSTAProtocolMarshaller(I(1), I(0)), staTicket, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE CtxSTAProtocol SYSTEM \"CtxSTA.dtd\"><CtxSTAProtocol version=\"1.0\"><RequestTicket>" };

		CFG.RequestRegistration registration = new CFG.RequestRegistration();
		registration.ComponentInstanceId = "site1"; registration.ComponentVersion = "4.5";
		registration.ComponentRegInfo = new CFG.ComponentRegInfo[] { new CFG.ComponentRegInfo() };
		registration.ComponentRegInfo[0].key = "url"; registration.ComponentRegInfo[0].content = "http://127.0.0.1/";
		// ConfigProtocolMarshaller is built without version numbers, and its expected root element
		// has no version attribute.
		yield return new object[] { new CFG.ConfigProtocolMarshaller(), registration, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE ConfigProtocol SYSTEM \"Config.dtd\"><ConfigProtocol><RequestRegistration>" };

		ADM.RequestChangePassword change = new ADM.RequestChangePassword();
		change.UserName = "alice"; change.Domain = new ADM.Domain(); change.Domain.type = "NT"; change.Domain.content = "CORP";
		change.OldPassword = "old"; change.NewPassword = "new";
		yield return new object[] { new ADM.AdminProtocolMarshaller(I(4), I(2)), change, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE AdminProtocol SYSTEM \"Admin.dtd\"><AdminProtocol version=\"4.2\"><RequestChangePassword>" };

		RADE.RequestAppStarted started = new RADE.RequestAppStarted();
		started.Routing = "r"; started.SessionId = "s1"; started.ClientId = "c1"; started.ClientName = "WS1";
		started.AppInfo = new RADE.AppInfo(); started.AppInfo.InName = "Notepad"; started.AppInfo.AppId = "a1";
		started.AppInfo.ServerAddress = new RADE.ServerAddress(); started.AppInfo.ServerAddress.addresstype = "dot"; started.AppInfo.ServerAddress.Address = "127.0.0.1";
		yield return new object[] { new RADE.RadeProtocolMarshaller(I(1), I(0)), started, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE RadeProtocol SYSTEM \"Rade.dtd\"><RadeProtocol version=\"1.0\"><RequestAppStarted>" };
	}

	/// <summary>
	/// Each request the callers send is written as UTF-8 XML and read back; writing the read
	/// message again gives the same document, so every field came back.
	/// </summary>
	[Theory]
	[MemberData(nameof(Requests))]
	public void RequestRoundTripsThroughItsProtocol(XmlMarshall marshaller, XmlMessage request, string head)
	{
		string xml = marshaller.MarshallMessageUTF8(request);
		// Only the start is fixed here; the body is checked by rewriting the read message rather
		// than by a literal.
		Assert.StartsWith(head, xml);
		XmlMessage back = marshaller.MessageDataReceived(Utf8(xml));
		// IsType demands the exact runtime type, so a read that lands on a base or sibling message
		// class fails.
		Assert.IsType(request.GetType(), back);
		Assert.Equal(xml, marshaller.MarshallMessageUTF8(back));
	}

	[Fact]
	public void LaunchRequestIsReadWithoutProtocolWrapper()
	{
		string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><PNAgentResourceRequest><Resource>Notepad</Resource>"
			+ "<ClientType>ica30</ClientType><ClientType>content</ClientType>"
			+ "<Credentials><UserName>alice</UserName><Password encoding=\"cleartext\">pw</Password><Domain type=\"NT\">CORP</Domain></Credentials>"
			+ "<ICA_Options><DisplaySize><Value><Dimension><Width>1024</Width><Height>768</Height></Dimension></Value></DisplaySize>"
			+ "<SpecialFolderRedirection><Enabled>true</Enabled></SpecialFolderRedirection></ICA_Options></PNAgentResourceRequest>";
		// The root element is the message itself, with no protocol wrapper and no DOCTYPE, so the
		// no-wrapper reader must map it straight to PNAgentResourceRequest.
		PNA.PNAgentResourceRequest r = (PNA.PNAgentResourceRequest) new PNA.PNAgentProtocolMarshaller().MessageDataReceivedNoProtocolWrapper(Utf8(xml));
		Assert.Equal("Notepad", r.Resource);
		Assert.Equal(new[] { "ica30", "content" }, r.ClientType);
		Assert.Equal("pw", r.Credentials.Password.Text);
		Assert.Equal("CORP", r.Credentials.Domain.Name);
		Assert.Equal("1024", r.ICA_Options.DisplaySize.Value.Dimension.Width);
		Assert.True(r.ICA_Options.SpecialFolderRedirection.Enabled);
	}

	[Fact]
	public void ResponseWithNestedElementsAndArraysIsReadFromStream()
	{
		// Newlines and indentation sit between elements, so whitespace-only text must be skipped.
		// Repeated AppDataSet, AppData, Details and Settings elements are read as arrays and
		// indexed below.
		string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!DOCTYPE NFuseProtocol SYSTEM \"NFuse.dtd\">\n<NFuseProtocol version=\"5.1\">\n"
			+ "<ResponseAppData>\n <AppDataSet>\n  <Scope traverse=\"onelevel\">Apps</Scope>\n"
			+ "  <AppData type=\"app\">\n   <InName>Notepad</InName>\n   <Details><Settings appisdesktop=\"true\"><Folder>Tools</Folder><WinWidth>1024</WinWidth>"
			+ "<Encryption minimum=\"true\">basic</Encryption></Settings></Details>\n"
			+ "   <IconData size=\"32\" bpp=\"8\" format=\"raw\">AAAA</IconData>\n   <SeqNo>7</SeqNo>\n"
			+ "   <ClientType>ica30</ClientType><ClientType>content</ClientType>\n  </AppData>\n"
			+ "  <AppData type=\"app\"><InName>Calc</InName></AppData>\n </AppDataSet>\n</ResponseAppData>\n</NFuseProtocol>";
		NF.ResponseAppData r = (NF.ResponseAppData) new NF.NFuseProtocolMarshaller(I(5), I(1)).MessageDataReceived(Stream(xml));
		NF.AppData notepad = r.AppDataSet[0].AppData[0];
		Assert.Equal("Apps", r.AppDataSet[0].Scope.Value);
		Assert.Equal("Calc", r.AppDataSet[0].AppData[1].InName);
		// SeqNo, size and WinWidth compare against ints, so numeric text is converted to the
		// field's declared type. The element text of IconData stays a string.
		Assert.Equal(7, notepad.SeqNo);
		Assert.Equal(new[] { "ica30", "content" }, notepad.ClientType);
		Assert.Equal(32, notepad.IconData[0].size);
		Assert.Equal("AAAA", notepad.IconData[0].Value);
		NF.Settings settings = notepad.Details[0].Settings[0];
		Assert.True(settings.appisdesktop);
		Assert.Equal(1024, settings.WinWidth);
		Assert.True(settings.Encryption.minimum);
		// The text of Encryption is stored in the field named x, beside its boolean attribute
		// minimum.
		Assert.Equal("basic", settings.Encryption.x);

		// There is no XML declaration or DOCTYPE, and the marshaller is built without a version,
		// so neither is needed to read a response.
		string error = "<NFuseProtocol version=\"5.1\"><ResponseError><ErrorId>unspecified</ErrorId><MPSError type=\"IMA\">0x80000001</MPSError>"
			+ "<RemedyHint>a</RemedyHint><RemedyHint>b</RemedyHint></ResponseError></NFuseProtocol>";
		XmlMessage e = new NF.NFuseProtocolMarshaller().MessageDataReceived(Stream(error));
		// getObjectField looks up a field by its element name. Repeated RemedyHint elements come
		// back as a string array.
		Assert.Equal("unspecified", e.getObjectField("ErrorId"));
		Assert.Equal("0x80000001", ((NF.MPSError) e.getObjectField("MPSError")).Value);
		Assert.Equal(new[] { "a", "b" }, e.getObjectField("RemedyHint"));
	}

	/// <summary>
	/// Three failures: an unclosed element, a root belonging to another protocol, and a message
	/// name the NF marshaller does not know. All go to the NF marshaller.
	/// </summary>
	[Theory]
	[InlineData("<NFuseProtocol version=\"5.1\"><ResponseAppData></NFuseProtocol>")]
	[InlineData("<AdminProtocol><ResponseChangePassword/></AdminProtocol>")]
	[InlineData("<NFuseProtocol><ResponseNobody/></NFuseProtocol>")]
	public void MalformedDocumentGivesNullAndKeepsParserException(string xml)
	{
		NF.NFuseProtocolMarshaller m = new NF.NFuseProtocolMarshaller();
		// MessageDataReceived reports failure by returning null rather than throwing. The cause is
		// read afterwards from GetLastParserException.
		Assert.Null(m.MessageDataReceived(Utf8(xml)));
		Assert.IsType<System.Xml.XmlException>(m.GetLastParserException());
	}

	[Fact]
	public void ProviderChainDocumentIsRead()
	{
		// Self-closing elements carry only attributes, and TransformerChainRef repeats under two
		// different parents.
		string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE WINGProviderChainConfig SYSTEM \"WINGProviderChainConfig.dtd\">"
			+ "<WINGProviderChainConfig><ProviderChainGroup>"
			+ "<TransformerChain id=\"farm\"><Transformer factory=\"CachingFactory\"><Parameter name=\"size\">10</Parameter></Transformer>"
			+ "<Transformer factory=\"RoutingFactory\"/></TransformerChain>"
			+ "<Source sourceType=\"MPS\" factory=\"MPSFactory\"><Parameter name=\"farm\">Farm1</Parameter><TransformerChainRef>farm</TransformerChainRef></Source>"
			+ "<Aggregator factory=\"SimpleAggregator\"/><GlobalTransformers><TransformerChainRef>farm</TransformerChainRef></GlobalTransformers>"
			+ "</ProviderChainGroup></WINGProviderChainConfig>";
		// The read returns the ProviderChainGroup child, not an object for the
		// WINGProviderChainConfig root.
		WING.ProviderChainGroup g = (WING.ProviderChainGroup) new WING.WINGProviderChainConfigMarshaller().MessageDataReceived(Stream(xml));
		Assert.Equal("farm", g.TransformerChain[0].id);
		Assert.Equal("RoutingFactory", g.TransformerChain[0].Transformer[1].factory);
		Assert.Equal("10", g.TransformerChain[0].Transformer[0].Parameter[0].Value);
		Assert.Equal("Farm1", g.Source[0].Parameter[0].Value);
		// A lone TransformerChainRef is still read as a one-element string array.
		Assert.Equal(new[] { "farm" }, g.Source[0].TransformerChainRef);
		Assert.Equal("SimpleAggregator", g.Aggregator.factory);
		Assert.Equal(new[] { "farm" }, g.GlobalTransformers.TransformerChainRef);
	}
}
