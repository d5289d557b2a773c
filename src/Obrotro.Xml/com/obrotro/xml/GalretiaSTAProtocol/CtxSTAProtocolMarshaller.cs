/*
 * Supplies the fixed DTD name, root document name and tag table that the base marshaller works
 * from for this protocol. The two-argument constructor forwards the version numbers used when
 * sending.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class GalretiaSTAProtocolMarshaller : com.obrotro.xml.rt.XmlMarshall
	{
		private const System.String DTD = "CtxSTA.dtd";
		private const System.String DocumentName = "CtxSTAProtocol";

		/// <summary>
		/// One table shared by all instances.
		/// </summary>
		private static readonly System.String[] XmlTag;
		
		public GalretiaSTAProtocolMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor) : base(sendVersionMajor, sendVersionMinor)
		{
		}
		
		public GalretiaSTAProtocolMarshaller()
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
		
		public override System.String[] getXmlTags()
		{
			return XmlTag;
		}
	}
}
