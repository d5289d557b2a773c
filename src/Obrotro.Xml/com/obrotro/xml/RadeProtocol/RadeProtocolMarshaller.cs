/*
 * Specialises XmlMarshall for the RadeProtocol document by supplying the three constants it asks
 * for: the DTD file name, the root document name and the tag table. Both constructors only forward
 * to the base class. The one that takes versions passes the major and minor numbers on unchanged.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	/// <summary> Marshaller for the RadeProtocol schema
	/// 
	/// </summary>
	public sealed class RadeProtocolMarshaller:XmlMarshall {
		
		private const System.String DTD = "Rade.dtd";
		private const System.String DocumentName = "RadeProtocol";
		
		/// <summary>
		/// This array is returned by reference from getXmlTags. readonly only stops the field from
		/// being reassigned; it does not stop writes into the array. A caller that changes an
		/// element therefore changes it for every marshaller.
		/// </summary>
		private static readonly System.String[] XmlTag = new System.String[]{"RadeProtocol1", "Event", "RequestAppStarted", "RequestAppStarted12", "RequestAppStarted3", "ClientId", "ClientId", "ClientId", "ClientName", "ClientName", "AppInfo", "AppInfo2", "AppInfo1", "AppId", "AppId", "AppId", "Routing", "SessionId", "SessionId", "SessionId", "ClientId", "ClientName4", "AppInfo", "RequestAppClosed", "RequestAppClosed2", "RequestAppClosed1", "Routing", "SessionId", "SessionId", "SessionId", "ClientId", "AppId", "AppId", "AppInfo5", "InName", "FName", "ServerAddress15", "Address", "Address", "Address", "Port", "Port", "Port", "Domain", "Domain", "Domain", "type", "type", "RequestAppStartFailed", "RequestAppStartFailed11", "Reason10", "Reason", "RequestLicense14", "RequestLicense13", "ClientName4", "ClientName", "LicenseType", "LicenseType", "LicenseType", "RequestKeepAlive7", "RequestKeepAlive6", "ClientId", "SessionId", "SessionId", "SessionId"};

		/// <summary>Marshaller constructor  
		/// 
		/// </summary>
		/// <param name="sendVersionMajor">Marshalling Major Version Number(Can be null)
		/// </param>
		/// <param name="sendVersionMinor">Marshalling Minor Version Number(Can be null)  
		/// 
		/// 
		/// </param>
		public  RadeProtocolMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor):base(sendVersionMajor, sendVersionMinor)
		{
		}

		/// <summary>
		/// Passes no version numbers and leaves the defaults to XmlMarshall's parameterless
		/// constructor.
		/// </summary>
		public  RadeProtocolMarshaller():base()
		{
		}

		public override System.String getDTDName()
		{
			return DTD;
		}

		public override System.String getDocumentName()
		{
			return DocumentName;
		}

		/// <summary>
		/// Returns the shared array instance on every call, not a copy.
		/// </summary>
		public override System.String[] getXmlTags()
		{
			return XmlTag;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    	[JavaFlags(0x408005)]
		public override Object MemberwiseClone() {
			// ObjectImpl.clone runs before the copy is made, so anything it throws stops the
			// shallow copy from being created.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
