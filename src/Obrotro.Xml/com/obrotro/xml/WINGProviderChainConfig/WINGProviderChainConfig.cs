/*
 * Holds a configuration document as three message classes and a marshaller that names the
 * document, its DTD file and its element tags. Source and Transformer each hold a factory string
 * and a list of Parameter objects. Source also holds a sourceType and a list of
 * TransformerChainRef strings, and TransformerChain holds an id and an ordered list of Transformer
 * objects. Each message class is filled and read only by field name: setField(name, Object)
 * overwrites a string field or appends one element to an array field, and getObjectField returns
 * the stored value. Three aligned static arrays describe each field's tag and two integer codes.
 */
namespace com.obrotro.xml.WINGProviderChainConfig
{
    /// <summary>
    /// Message for a source element with two string fields and two repeatable children, Parameter
    /// objects and TransformerChainRef strings, which grow by one element per setField call.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class Source : com.obrotro.xml.rt.XmlMessage
    {
        public System.String sourceType;
        public System.String factory;
        public Parameter[] Parameter;
        public System.String[] TransformerChainRef;
        /// <summary>
        /// Position i in XmlTag, XmlType and FieldType describes the same field. Adding a field
        /// therefore means adding an entry at the same index in all three arrays, plus a branch in
        /// setField and in getObjectField.
        /// </summary>
        private static System.String[] XmlTag = { "sourceType", "factory", "Parameter", "TransformerChainRef" };
        /// <summary>
        /// getXmlType and getFieldType return these codes unchanged. sourceType has code 1 here
        /// while factory has 2, so the two strings are not declared alike.
        /// </summary>
        private static int[] XmlType = { 1, 2, 5, 6 };
        private static int[] FieldType = { 1, 2, 6, 6 };
        public Source() : base()
        {
        }
        /// <summary>
        /// Returns the shared static array itself, so a caller that writes into it changes the tags
        /// seen through every Source instance.
        /// </summary>
        public System.String[] getXmlTag()
        {
            return XmlTag;
        }
        public int[] getXmlType()
        {
            return XmlType;
        }
        public int[] getFieldType()
        {
            return FieldType;
        }
        /// <summary>
        /// Source has no boolean or int fields, so both typed overloads report every name as
        /// unknown by returning false rather than throwing.
        /// </summary>
        public bool setField(System.String fieldName, bool value)
        {
            return false;
        }
        public bool setField(System.String fieldName, int value)
        {
            return false;
        }
        /// <summary>
        /// Names are matched by exact, case-sensitive comparison, and a null fieldName matches no
        /// branch and returns false. A value of the wrong type throws InvalidCastException at the
        /// cast.
        /// </summary>
        public bool setField(System.String fieldName, System.Object value)
        {
            // Single-valued fields are overwritten, so when sourceType is set twice only the last
            // value is kept.
            if (System.String.Equals(fieldName, "sourceType"))
            {
                this.sourceType = ((System.String)value);
                return true;
            }
            else if (System.String.Equals(fieldName, "factory"))
            {
                this.factory = ((System.String)value);
                return true;
            }
            else if (System.String.Equals(fieldName, "Parameter"))
            {
                {
                    // The first element allocates a one-element array, and each later element
                    // copies the old array into one that is one slot longer. With two Parameters
                    // stored, a third call allocates length 3, copies indices 0 and 1, and puts
                    // the new value at index 2. Array order is therefore call order.
                    if (this.Parameter == null)
                    {
                        this.Parameter = new Parameter[] {((Parameter)value)};
                    }
                    else
                    {
                        {
                            int length = this.Parameter.Length;
                            Parameter[] newarr = new Parameter[length + 1];
                            Parameter[] existing;
                            Parameter[] extended;
                            existing = this.Parameter;
                            extended = newarr;
                            {
                                System.Array.Copy(existing, 0, extended, 0, length);
                                newarr[length] = ((Parameter)value);
                                // The field is swapped to the new array only after the copy and
                                // the new element are in place. An array obtained earlier through
                                // getObjectField keeps its old length and contents.
                                this.Parameter = newarr;
                            }
                        }
                    }
                }
                return true;
            }
            else if (System.String.Equals(fieldName, "TransformerChainRef"))
            {
                {
                    // Uses the same append scheme as Parameter, and a null value is stored as a
                    // null element rather than skipped.
                    if (this.TransformerChainRef == null)
                    {
                        this.TransformerChainRef = new System.String[] {((System.String)value)};
                    }
                    else
                    {
                        {
                            int length = this.TransformerChainRef.Length;
                            System.String[] newarr = new System.String[length + 1];
                            System.String[] existing;
                            System.String[] extended;
                            existing = this.TransformerChainRef;
                            extended = newarr;
                            {
                                System.Array.Copy(existing, 0, extended, 0, length);
                                newarr[length] = ((System.String)value);
                                this.TransformerChainRef = newarr;
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// This class has no boolean, int or int-array fields, so these three getters throw
        /// IllegalArgumentException for every name, including known ones.
        /// </summary>
        public bool getBooleanField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int getIntField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int[] getIntArrayField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        /// <summary>
        /// Array fields are returned as the stored array, not a copy, and are null until the first
        /// append. Unknown names throw instead of returning null.
        /// </summary>
        public System.Object getObjectField(System.String fieldName)
        {
            if (System.String.Equals(fieldName, "sourceType"))
            {
                return sourceType;
            }
            else if (System.String.Equals(fieldName, "factory"))
            {
                return factory;
            }
            else if (System.String.Equals(fieldName, "Parameter"))
            {
                return this.Parameter;
            }
            else if (System.String.Equals(fieldName, "TransformerChainRef"))
            {
                return this.TransformerChainRef;
            }
            else
            {
                throw new java.lang.IllegalArgumentException();
            }
        }
        /// <summary>
        /// Calls ObjectImpl.clone on this before the shallow copy. The copy shares the Parameter
        /// and TransformerChainRef arrays with the original until either object appends, which
        /// replaces only that object's reference.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
    /// <summary>
    /// Message for a transformer element with one factory string and a repeatable Parameter list,
    /// handled by the same rules as in Source.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class Transformer : com.obrotro.xml.rt.XmlMessage
    {
        public System.String factory;
        public Parameter[] Parameter;
        /// <summary>
        /// Aligned by index with XmlType and FieldType; factory has code 2 in both code arrays.
        /// </summary>
        private static System.String[] XmlTag = { "factory", "Parameter" };
        private static int[] XmlType = { 2, 5 };
        private static int[] FieldType = { 2, 6 };
        public Transformer() : base()
        {
        }
        public System.String[] getXmlTag()
        {
            return XmlTag;
        }
        public int[] getXmlType()
        {
            return XmlType;
        }
        public int[] getFieldType()
        {
            return FieldType;
        }
        public bool setField(System.String fieldName, bool value)
        {
            return false;
        }
        public bool setField(System.String fieldName, int value)
        {
            return false;
        }
        /// <summary>
        /// A name other than factory or Parameter returns false, and a value of the wrong type
        /// throws at the cast.
        /// </summary>
        public bool setField(System.String fieldName, System.Object value)
        {
            if (System.String.Equals(fieldName, "factory"))
            {
                this.factory = ((System.String)value);
                return true;
            }
            else if (System.String.Equals(fieldName, "Parameter"))
            {
                {
                    // Each call appends one Parameter by copying into an array one slot longer, so
                    // Parameters keep the order in which they were set.
                    if (this.Parameter == null)
                    {
                        this.Parameter = new Parameter[] {((Parameter)value)};
                    }
                    else
                    {
                        {
                            int length = this.Parameter.Length;
                            Parameter[] newarr = new Parameter[length + 1];
                            Parameter[] existing;
                            Parameter[] extended;
                            existing = this.Parameter;
                            extended = newarr;
                            {
                                System.Array.Copy(existing, 0, extended, 0, length);
                                newarr[length] = ((Parameter)value);
                                this.Parameter = newarr;
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool getBooleanField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int getIntField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int[] getIntArrayField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        /// <summary>
        /// Returns the stored Parameter array itself, or null before the first append. Unknown
        /// names throw IllegalArgumentException.
        /// </summary>
        public System.Object getObjectField(System.String fieldName)
        {
            if (System.String.Equals(fieldName, "factory"))
            {
                return factory;
            }
            else if (System.String.Equals(fieldName, "Parameter"))
            {
                return this.Parameter;
            }
            else
            {
                throw new java.lang.IllegalArgumentException();
            }
        }
        /// <summary>
        /// Calls ObjectImpl.clone before the shallow copy, so the copy shares the Parameter array
        /// until one side appends.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
    /// <summary>
    /// Message for a named chain: an id string and an ordered Transformer list, whose order is the
    /// order of the setField calls.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class TransformerChain : com.obrotro.xml.rt.XmlMessage
    {
        public System.String id;
        public Transformer[] Transformer;
        private static System.String[] XmlTag = { "id", "Transformer" };
        private static int[] XmlType = { 2, 5 };
        private static int[] FieldType = { 2, 6 };
        public TransformerChain() : base()
        {
        }
        public System.String[] getXmlTag()
        {
            return XmlTag;
        }
        public int[] getXmlType()
        {
            return XmlType;
        }
        public int[] getFieldType()
        {
            return FieldType;
        }
        public bool setField(System.String fieldName, bool value)
        {
            return false;
        }
        public bool setField(System.String fieldName, int value)
        {
            return false;
        }
        public bool setField(System.String fieldName, System.Object value)
        {
            // Setting id again overwrites it, and a name that matches no field returns false.
            if (System.String.Equals(fieldName, "id"))
            {
                this.id = ((System.String)value);
                return true;
            }
            else if (System.String.Equals(fieldName, "Transformer"))
            {
                {
                    // Appends one Transformer by copying into an array one slot longer. For
                    // example, a chain with one Transformer grows to length 2 with the new one at
                    // index 1.
                    if (this.Transformer == null)
                    {
                        this.Transformer = new Transformer[] {((Transformer)value)};
                    }
                    else
                    {
                        {
                            int length = this.Transformer.Length;
                            Transformer[] newarr = new Transformer[length + 1];
                            Transformer[] existing;
                            Transformer[] extended;
                            existing = this.Transformer;
                            extended = newarr;
                            {
                                System.Array.Copy(existing, 0, extended, 0, length);
                                newarr[length] = ((Transformer)value);
                                this.Transformer = newarr;
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool getBooleanField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int getIntField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int[] getIntArrayField(System.String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        /// <summary>
        /// Returns the Transformer array itself, so changes a caller makes to its elements are seen
        /// through this chain.
        /// </summary>
        public System.Object getObjectField(System.String fieldName)
        {
            if (System.String.Equals(fieldName, "id"))
            {
                return id;
            }
            else if (System.String.Equals(fieldName, "Transformer"))
            {
                return this.Transformer;
            }
            else
            {
                throw new java.lang.IllegalArgumentException();
            }
        }
        /// <summary>
        /// Calls ObjectImpl.clone before the shallow copy. The copy shares the Transformer array
        /// and its Transformer objects with the original.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
    /// <summary>
    /// Marshaller that supplies this document's DTD file name, document name and top-level tag list
    /// to its XmlMarshall base.
    /// </summary>
    public sealed class WINGProviderChainConfigMarshaller : com.obrotro.xml.rt.XmlMarshall
    {
        private const System.String DTD = "WINGProviderChainConfig.dtd";
        private const System.String DocumentName = "WINGProviderChainConfig";
        /// <summary>
        /// Top-level element names, each matching one message class above. This list is separate
        /// from each message's own XmlTag array.
        /// </summary>
        private static readonly System.String[] XmlTag = { "Source", "Transformer", "TransformerChain" };
        /// <summary>
        /// Passes the two version numbers to the base constructor, while the parameterless
        /// constructor leaves them to the base default.
        /// </summary>
        public WINGProviderChainConfigMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor) : base(sendVersionMajor, sendVersionMinor)
        {
        }
        public WINGProviderChainConfigMarshaller() : base()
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
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
