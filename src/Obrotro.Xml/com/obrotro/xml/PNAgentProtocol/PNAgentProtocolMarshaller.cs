/*
 * Supplies the PN Agent protocol details to the XmlMarshall base: the DTD name, the document name
 * and the table of element names it handles. Each override returns a constant, so every instance
 * reports the same values.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.PNAgentProtocol
{
    #region Using Directives
using java.lang;
using com.obrotro.xml.rt;

#endregion

/**
 * Marshaller wrapper class for the set of messages
 * associated with the PN Agent protocol.
 */
public sealed class PNAgentProtocolMarshaller : com.obrotro.xml.rt.XmlMarshall
{
	private const string DTD = "NFuse.dtd";
	private const string DocumentName = "PNAgentProtocol";
	/// <summary>
	/// Lists the 22 element names. getXmlTags returns this same array instance to every caller, so
	/// its entries are shared by all marshallers.
	/// </summary>
	static private readonly string[] XmlTag = new string[] {
"PNAgentResourceRequest",
"Resource",
"ClientType",
"Credentials",
"HostId",
"SessionId",
"ClientName",
"ClientAddress",
"LogonMethod",
"ClientCookie",
"ICA_Options",
"ICA_TemplateFile",
"DisplaySize",
"ColorDepth",
"Audio",
"TransparentKeyPassthrough",
"SpecialFolderRedirection",
"AnonymousUser",
"UserName",
"Password",
"Domain",
"Value",
};
	
	/// <summary>
	/// Passes both version numbers straight to the base constructor; the parameterless form below
	/// leaves them to the base.
	/// </summary>
	public PNAgentProtocolMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor) : base(sendVersionMajor, sendVersionMinor)
	{
	}
	
	public PNAgentProtocolMarshaller() : base()
	{
	}
	
	public override string getDTDName()
	{
		return DTD;
	}
	
	public override string getDocumentName()
	{
		return DocumentName;
	}
	
	public override string[] getXmlTags()
	{
		return XmlTag;
	}
	[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public override object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	[JavaFlags(4227073)]
	public override string ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}
}
