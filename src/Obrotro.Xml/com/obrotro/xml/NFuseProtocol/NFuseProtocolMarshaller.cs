/*
 * Supplies the DTD name, document name and tag list for the NFuseProtocol document through
 * XmlMarshall overrides. Optional major and minor version values are passed to the base
 * constructor.
 */
namespace com.obrotro.xml.NFuseProtocol
{
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.cor;

    #pragma warning disable 0626
    #pragma warning disable 1685
    #pragma warning disable 1591

    public sealed class NFuseProtocolMarshaller : com.obrotro.xml.rt.XmlMarshall
    {
        private const string DTD = "NFuse.dtd";

        private const string DocumentName = "NFuseProtocol";

        private static readonly string[] XmlTag;

        /// <summary>
        /// Both version values go to the base XmlMarshall constructor unchanged.
        /// </summary>
        public NFuseProtocolMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor)
            : base(sendVersionMajor, sendVersionMinor)
        {
        }

        public NFuseProtocolMarshaller()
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

        /// <summary>
        /// Returns the static array itself, shared by every marshaller.
        /// </summary>
        public override string[] getXmlTags()
        {
            return XmlTag;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(0x408005)]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

    }
}
