/*
 * Supplies the document name, the DTD name and a tag list to the XmlMarshall base class. The base
 * class can also receive major and minor send versions.
 */
namespace com.obrotro.xml.MachineControlProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    public sealed class MachineControlProtocolMarshaller : com.obrotro.xml.rt.XmlMarshall {
        private const String DTD = "MachineControl.dtd";
        private const String DocumentName = "MachineControlProtocol";

        private static readonly String[] XmlTag;

        /// <summary>
        /// Both version numbers go to the XmlMarshall base constructor unchanged; the parameterless
        /// constructor below passes none.
        /// </summary>
        public MachineControlProtocolMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor) : base(sendVersionMajor, sendVersionMinor) { }
        public MachineControlProtocolMarshaller() { }

        public override String getDTDName() {
            return DTD;
        }

        public override String getDocumentName() {
            return DocumentName;
        }

        /// <summary>
        /// Returns the static array itself, which every instance shares.
        /// </summary>
        public override String[] getXmlTags() {
            return XmlTag;
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone() {
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
