/*
 * Gives the XmlMarshall base the fixed names of the ConfigProtocol document: the DTD file
 * "Config.dtd", the document name "ConfigProtocol" and this class's own static tag table. The
 * versioned constructor passes the send major and minor versions straight to the base; the
 * parameterless one passes none.
 */
namespace com.obrotro.xml.ConfigProtocol
{
	
	public sealed class ConfigProtocolMarshaller:com.obrotro.xml.rt.XmlMarshall
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ConfigProtocolMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor):base(sendVersionMajor, sendVersionMinor)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ConfigProtocolMarshaller()
		{
		}
		
		/// <summary>
		/// getDTDName
		/// </summary>
		public override System.String getDTDName()
		{
			return DTD;
		}
		
		/// <summary>
		/// getDocumentName
		/// </summary>
		public override System.String getDocumentName()
		{
			return DocumentName;
		}
		
		/// <summary>
		/// getXmlTags
		/// </summary>
		public override System.String[] getXmlTags()
		{
			return XmlTag;
		}
		
		/// <summary>
		/// toString
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// memberwiseClone
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)][com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object  MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded; base.MemberwiseClone supplies the
			// shallow copy.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		private const System.String DTD = "Config.dtd";
		private const System.String DocumentName = "ConfigProtocol";
		/// <summary>
		/// Declared with new, so getXmlTags returns this class's table and not the base member of
		/// the same name.
		/// </summary>
		new private static readonly System.String[] XmlTag;
	}
}
