/*
 * Declares the element set of one XML protocol: a marshaller that names the DTD, the document and
 * the allowed element tags, plus eleven sealed message classes, one per tag. Each message class
 * describes its own shape through three parallel static arrays: XmlTag, XmlType and FieldType.
 * Index i in all three describes the same public field. Values move in and out by tag name through
 * setField and getObjectField, so code holding only an XmlMessage reference can fill or read any
 * of these classes without knowing its concrete type. Repeating child elements are stored as
 * arrays that grow by one slot for each setField call.
 */
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	public sealed class AdminProtocolMarshaller:com.obrotro.xml.rt.XmlMarshall
	{
		/// <summary>
		/// File name handed out by getDTDName; kept next to DocumentName so that both identifiers
		/// for this protocol are changed in one place.
		/// </summary>
		private const System.String DTD = "Admin.dtd";
		private const System.String DocumentName = "AdminProtocol";
		/// <summary>
		/// The eleven tag names are in alphabetical order, and each one matches the name of a
		/// message class declared in this file. Field-only tags such as OldPassword, NewPassword
		/// and ErrorId are not listed, because they are plain string children and not classes of
		/// their own. When adding a message class, add its tag here as well.
		/// </summary>
		private static readonly System.String[] XmlTag = new System.String[]{"Domain", "Group", "GroupName", "Hash", "RequestChangePassword", "RequestGroup", "ResponseChangePassword", "ResponseError", "ResponseGroup", "Scope", "UserName"};
		/// <summary>
		/// Passes the requested send version, as boxed java.lang.Integer values, straight to the
		/// XmlMarshall base; this class does no checking of its own on the numbers.
		/// </summary>
		public AdminProtocolMarshaller(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor) : base(sendVersionMajor, sendVersionMinor)
		{
		}
		/// <summary>
		/// Leaves the send version to whatever the XmlMarshall base chooses when none is given.
		/// </summary>
		public AdminProtocolMarshaller() : base()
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
		/// Returns the static array itself rather than a copy. readonly only stops the field from
		/// being reassigned, so a caller that writes into the result changes the tag list for every
		/// marshaller instance.
		/// </summary>
		public override System.String[] getXmlTags()
		{
			return XmlTag;
		}
		/// <summary>
		/// Calls ObjectImpl.clone(this) and discards its result, then returns the object produced
		/// by base.MemberwiseClone. The attributes beside it only carry Java-side metadata and do
		/// not change what the body returns.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			// Text comes entirely from ObjectImpl.jloToString; no field of the marshaller is
			// formatted here.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Element with one attribute and a text body. The content field holds the element's own text
	/// and is reached by the tag name "Domain", while the attribute is reached by "type".
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Domain:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String type;
		/// <summary>
		/// Holds the element text; its entry in XmlTag is the class's own tag name, not "content".
		/// </summary>
		public System.String content;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"type", "Domain"};
		
		/// <summary>
		/// Both entries are strings. Index 0 pairs with XmlTag[0] "type", and index 1 pairs with
		/// XmlTag[1] "Domain".
		/// </summary>
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		/// <summary>
		/// Read together with XmlTag: index 0 is "type" with FIELD_TYPE_ATTR, so it is an
		/// attribute, and index 1 is "Domain" with FIELD_TYPE_CONTENT, so it is the body. Swapping
		/// the order here without also swapping XmlTag would turn the attribute into the body and
		/// the body into the attribute.
		/// </summary>
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public Domain() : base()
		{
		}
		
		/// <summary>
		/// These three getters return the shared static arrays, not copies. A write through any
		/// returned array affects every Domain instance.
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
		/// The class has no boolean or int fields, so both primitive overloads always report that
		/// nothing was set.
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
		/// Matches fieldName against each tag in turn and assigns on the first match. The cast
		/// throws InvalidCastException if value is not a string. A null value is accepted and
		/// clears the field.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				this.type = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Domain", fieldName))
			{
				this.content = (System.String) value;
				return true;
			}
			
			// An unknown name gives false instead of an exception. The getters below behave
			// differently and throw for unknown names.
			return false;
		}
		
		
		/// <summary>
		/// No primitive fields exist, so each typed getter throws IllegalArgumentException for any
		/// name, even a valid tag such as "type".
		/// </summary>
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// Uses the same tag names as setField; asking for "Domain" returns content. The result is
		/// null if the field was never set.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				return this.type;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Domain", fieldName))
			{
				return this.content;
			}
			
			// Any name outside XmlTag ends here, unlike setField, which returns false for the same
			// input.
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// Same pattern as the marshaller: the ObjectImpl.clone result is dropped and the
		/// base.MemberwiseClone result is returned.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Delegates to ObjectImpl.jloToString; none of the message's field values are added by
		/// this method.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Element with two string attributes and two repeatable child element lists. Children are
	/// appended one at a time through setField, so one call per child element builds the arrays in
	/// arrival order.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Group:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String name;
		/// <summary>
		/// An attribute named "domain" in lower case. It is separate from the Domain element class;
		/// tag lookups here use "domain" exactly as written.
		/// </summary>
		public System.String domain;
		/// <summary>
		/// Null until the first GroupName child is set. There is no empty-array state: it is either
		/// null or holds at least one element.
		/// </summary>
		public com.obrotro.xml.AdminProtocol.GroupName[] GroupName;
		public com.obrotro.xml.AdminProtocol.UserName[] UserName;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"name", "domain", "GroupName", "UserName"};
		
		/// <summary>
		/// The two array fields are marked XML_TYPE_OBJECT, which means each entry is a message
		/// instance and not a string.
		/// </summary>
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_OBJECT, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_OBJECT};
		
		/// <summary>
		/// Index 0 and index 1 are attributes (name, domain); index 2 and index 3 are child content
		/// (GroupName, UserName). Keep the order in step with XmlTag and the field declarations.
		/// </summary>
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public Group() : base()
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
		/// Scalar tags overwrite the field. List tags append instead of replacing, so calling
		/// setField("GroupName", x) twice leaves two entries.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("name", fieldName))
			{
				this.name = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("domain", fieldName))
			{
				this.domain = (System.String) value;
				return true;
			}
			
			// Growth example: with GroupName null, the first call creates [a]. On the next call sz
			// is 1, a new array of length 2 is made, a is copied to index 0 and b goes to index 1.
			// Each append copies the whole array, so n appends copy n(n-1)/2 references in total.
			if (com.ms.vjsharp.lang.StringImpl.equals("GroupName", fieldName))
			{
				if (this.GroupName == null)
				{
					this.GroupName = new com.obrotro.xml.AdminProtocol.GroupName[1];
					this.GroupName[0] = (com.obrotro.xml.AdminProtocol.GroupName) value;
				}
				else
				{
					// sz is the current count and also the index of the new last slot, because the
					// new array has sz + 1 entries.
					System.Int32 sz = this.GroupName.Length;
					com.obrotro.xml.AdminProtocol.GroupName[] result = new com.obrotro.xml.AdminProtocol.GroupName[sz + 1];
					// Copies the existing sz references in order before the new value goes into
					// the last slot, which keeps children in the order they were set.
					java.lang.System.arraycopy(this.GroupName, 0, result, 0, sz);
					result[sz] = (com.obrotro.xml.AdminProtocol.GroupName) value;
					this.GroupName = result;
				}
				return true;
			}
			
			// Same append scheme as GroupName, on a separate array. Interleaved GroupName and
			// UserName calls each keep their own order, but the order between the two lists is not
			// recorded.
			if (com.ms.vjsharp.lang.StringImpl.equals("UserName", fieldName))
			{
				if (this.UserName == null)
				{
					this.UserName = new com.obrotro.xml.AdminProtocol.UserName[1];
					this.UserName[0] = (com.obrotro.xml.AdminProtocol.UserName) value;
				}
				else
				{
					System.Int32 sz = this.UserName.Length;
					com.obrotro.xml.AdminProtocol.UserName[] result = new com.obrotro.xml.AdminProtocol.UserName[sz + 1];
					java.lang.System.arraycopy(this.UserName, 0, result, 0, sz);
					result[sz] = (com.obrotro.xml.AdminProtocol.UserName) value;
					this.UserName = result;
				}
				return true;
			}
			
			// setField cannot clear an array; to reset a list, assign null to the public field
			// directly.
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// For the list tags this returns the live array reference, so changing its slots changes
		/// this Group's children.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("name", fieldName))
			{
				return this.name;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("domain", fieldName))
			{
				return this.domain;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("GroupName", fieldName))
			{
				return this.GroupName;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("UserName", fieldName))
			{
				return this.UserName;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// Returns the object produced by base.MemberwiseClone after ObjectImpl.clone(this) is
		/// called and its result dropped.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Same two-field shape as UserName: a "domain" attribute plus a text body reached through the
	/// class's own tag "GroupName". Group and RequestGroup hold arrays of this type.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class GroupName:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String domain;
		/// <summary>
		/// Text of the GroupName element; set and read through the tag "GroupName", not "content".
		/// </summary>
		public System.String content;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"domain", "GroupName"};
		
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		/// <summary>
		/// Index 0 is "domain" as an attribute, and index 1 is the element text as content.
		/// </summary>
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public GroupName() : base()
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
		/// A non-string value makes the cast throw; an unmatched name returns false and leaves both
		/// fields unchanged.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("domain", fieldName))
			{
				this.domain = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("GroupName", fieldName))
			{
				this.content = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// Throws IllegalArgumentException for any name other than "domain" or "GroupName".
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("domain", fieldName))
			{
				return this.domain;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("GroupName", fieldName))
			{
				return this.content;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Element with a "type" attribute and a text body, reached by the tag "Hash". Its layout
	/// matches Domain field for field.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Hash:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String type;
		/// <summary>
		/// Text of the Hash element, accessed through the tag name "Hash".
		/// </summary>
		public System.String content;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"type", "Hash"};
		
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		/// <summary>
		/// Index 0 "type" is an attribute, and index 1 "Hash" is the text body.
		/// </summary>
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public Hash() : base()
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
		/// Assigns by tag name; "Hash" maps to content. Any other name returns false without
		/// changing anything.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				this.type = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Hash", fieldName))
			{
				this.content = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// Mirrors setField's names; an unknown name throws instead of returning false.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				return this.type;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Hash", fieldName))
			{
				return this.content;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Request made only of child elements, with no attributes. Two children are nested message
	/// objects (Domain, Hash), and the other three are plain text elements that have no class of
	/// their own.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestChangePassword:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String UserName;
		/// <summary>
		/// A whole Domain message, so it carries its own "type" attribute along with its text.
		/// </summary>
		public com.obrotro.xml.AdminProtocol.Domain Domain;
		/// <summary>
		/// Plain string child; unlike Domain and Hash it has no attributes of its own.
		/// </summary>
		public System.String OldPassword;
		public System.String NewPassword;
		/// <summary>
		/// Nested Hash message. setField replaces it on each call rather than collecting several.
		/// </summary>
		public com.obrotro.xml.AdminProtocol.Hash Hash;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"UserName", "Domain", "OldPassword", "NewPassword", "Hash"};
		
		/// <summary>
		/// UserName here is XML_TYPE_STRING, while in Group the tag UserName is an XML_TYPE_OBJECT
		/// array of UserName messages. The same tag name is decoded differently depending on which
		/// class holds it.
		/// </summary>
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_OBJECT, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_OBJECT};
		
		/// <summary>
		/// Every field of this class is content, so none of them is written as an attribute of this
		/// element.
		/// </summary>
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public RequestChangePassword() : base()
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
		/// Each tag overwrites its field; there are no arrays here. The casts throw if the value's
		/// type does not match the field, for example a string passed for "Domain".
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("UserName", fieldName))
			{
				this.UserName = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Domain", fieldName))
			{
				this.Domain = (com.obrotro.xml.AdminProtocol.Domain) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("OldPassword", fieldName))
			{
				this.OldPassword = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("NewPassword", fieldName))
			{
				this.NewPassword = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Hash", fieldName))
			{
				this.Hash = (com.obrotro.xml.AdminProtocol.Hash) value;
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// Returns the stored reference or string, or null if it was never set. An unknown name
		/// throws IllegalArgumentException.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("UserName", fieldName))
			{
				return this.UserName;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Domain", fieldName))
			{
				return this.Domain;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("OldPassword", fieldName))
			{
				return this.OldPassword;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("NewPassword", fieldName))
			{
				return this.NewPassword;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Hash", fieldName))
			{
				return this.Hash;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Request holding one Scope message and any number of GroupName messages. Both are
	/// object-typed content children.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestGroup:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public com.obrotro.xml.AdminProtocol.Scope Scope;
		/// <summary>
		/// Null until the first GroupName is appended, after which it holds at least one entry.
		/// </summary>
		public com.obrotro.xml.AdminProtocol.GroupName[] GroupName;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"Scope", "GroupName"};
		
		/// <summary>
		/// Both entries are XML_TYPE_OBJECT, matching the Scope and GroupName message fields in
		/// declaration order.
		/// </summary>
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_OBJECT, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_OBJECT};
		
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public RequestGroup() : base()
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
		/// "Scope" overwrites the single field, while "GroupName" appends with the same grow-by-one
		/// copy that Group uses.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				this.Scope = (com.obrotro.xml.AdminProtocol.Scope) value;
				return true;
			}
			
			// First call: null becomes a one-slot array. Each later call allocates length + 1 and
			// copies every existing entry before adding the new one.
			if (com.ms.vjsharp.lang.StringImpl.equals("GroupName", fieldName))
			{
				if (this.GroupName == null)
				{
					this.GroupName = new com.obrotro.xml.AdminProtocol.GroupName[1];
					this.GroupName[0] = (com.obrotro.xml.AdminProtocol.GroupName) value;
				}
				else
				{
					System.Int32 sz = this.GroupName.Length;
					com.obrotro.xml.AdminProtocol.GroupName[] result = new com.obrotro.xml.AdminProtocol.GroupName[sz + 1];
					java.lang.System.arraycopy(this.GroupName, 0, result, 0, sz);
					result[sz] = (com.obrotro.xml.AdminProtocol.GroupName) value;
					this.GroupName = result;
				}
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// "GroupName" returns the live array, so edits to it change this request.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				return this.Scope;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("GroupName", fieldName))
			{
				return this.GroupName;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Response with a single text child, ErrorId. Its layout matches ResponseError exactly; the
	/// two differ only in class and tag name.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseChangePassword:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String ErrorId;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"ErrorId"};
		
		/// <summary>
		/// The single string entry pairs with XmlTag[0] "ErrorId".
		/// </summary>
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public ResponseChangePassword() : base()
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
		/// The only accepted name is "ErrorId"; anything else returns false.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// Returns ErrorId, which may be null, or throws for any other name.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				return this.ErrorId;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Same single ErrorId child as ResponseChangePassword; the two classes are told apart only by
	/// their tag.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseError:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String ErrorId;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"ErrorId"};
		
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public ResponseError() : base()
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
		/// Overwrites ErrorId; an unknown name returns false.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				return this.ErrorId;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Response carrying a list of Group messages plus an ErrorId string, both as content children.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseGroup:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public com.obrotro.xml.AdminProtocol.Group[] Group;
		/// <summary>
		/// Plain string content. It is set and read independently of the Group list.
		/// </summary>
		public System.String ErrorId;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"Group", "ErrorId"};
		
		/// <summary>
		/// Index 0, Group, is an object list; index 1, ErrorId, is a string.
		/// </summary>
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_OBJECT, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public ResponseGroup() : base()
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
		/// "Group" appends one Group per call; "ErrorId" overwrites the string.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Group", fieldName))
			{
				// Example: three setField("Group", …) calls leave an array of length 3 in call
				// order, after allocating arrays of length 1, 2 and 3 one after another.
				if (this.Group == null)
				{
					this.Group = new com.obrotro.xml.AdminProtocol.Group[1];
					this.Group[0] = (com.obrotro.xml.AdminProtocol.Group) value;
				}
				else
				{
					System.Int32 sz = this.Group.Length;
					com.obrotro.xml.AdminProtocol.Group[] result = new com.obrotro.xml.AdminProtocol.Group[sz + 1];
					java.lang.System.arraycopy(this.Group, 0, result, 0, sz);
					result[sz] = (com.obrotro.xml.AdminProtocol.Group) value;
					this.Group = result;
				}
				return true;
			}
			
			// Checked only after "Group" has failed to match; the two names are distinct, so the
			// order of the checks does not change the result.
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// "Group" gives the live array, or null if no group was ever set.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Group", fieldName))
			{
				return this.Group;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				return this.ErrorId;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// Element with two string attributes, traverse and type, plus a text body reached through the
	/// tag "Scope".
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Scope:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String traverse;
		public System.String type;
		/// <summary>
		/// Text of the Scope element; the tag name for it is "Scope".
		/// </summary>
		public System.String content;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"traverse", "type", "Scope"};
		
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		/// <summary>
		/// The first two entries are attributes and the third is the text body, in the same order
		/// as traverse, type, content.
		/// </summary>
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public Scope() : base()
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
		/// Tried in XmlTag order; each match overwrites one string field, and a non-string value
		/// throws on the cast.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("traverse", fieldName))
			{
				this.traverse = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				this.type = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				this.content = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// Same three names as setField; any other name throws IllegalArgumentException.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("traverse", fieldName))
			{
				return this.traverse;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				return this.type;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				return this.content;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.obrotro.xml.AdminProtocol
{
	using System;
	
	/// <summary>
	/// A "domain" attribute plus a text body reached through the tag "UserName". Group collects
	/// these in its UserName array, while RequestChangePassword stores its UserName as a bare
	/// string and does not use this class.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class UserName:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// All fields are required to be public, since they are accessed
		/// directly by outside classes.
		/// </summary>
		
		public System.String domain;
		/// <summary>
		/// Text of the UserName element, set and read through the tag "UserName".
		/// </summary>
		public System.String content;
		
		/// <summary>
		/// The element name (tag) in the xml document.  The order of
		/// the tags must correspond to the order of the fields within
		/// the class.
		/// </summary>
		
		private static System.String[] XmlTag = new System.String[]{"domain", "UserName"};
		
		private static int[] XmlType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING, com.obrotro.xml.rt.XmlMessageConstants.XML_TYPE_STRING};
		
		/// <summary>
		/// Index 0 "domain" is an attribute, and index 1 "UserName" is the element text.
		/// </summary>
		private static int[] FieldType = new int[]{com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_ATTR, com.obrotro.xml.rt.XmlMessageConstants.FIELD_TYPE_CONTENT};
		
		public UserName() : base()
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
		/// Assigns by tag; an unmatched name returns false, and a non-string value throws on the
		/// cast.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("domain", fieldName))
			{
				this.domain = (System.String) value;
				return true;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("UserName", fieldName))
			{
				this.content = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		
		public  bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		public  int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		/// <summary>
		/// Returns domain or content by tag, or throws IllegalArgumentException for any other name.
		/// </summary>
		public  System.Object getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("domain", fieldName))
			{
				return this.domain;
			}
			
			if (com.ms.vjsharp.lang.StringImpl.equals("UserName", fieldName))
			{
				return this.content;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// Returns the base.MemberwiseClone result; the ObjectImpl.clone call before it has its
		/// result discarded.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
