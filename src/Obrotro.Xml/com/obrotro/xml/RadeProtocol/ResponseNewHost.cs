/*
 * Holds one response message with three string fields, Routing, ErrorId and ErrorCode, and lets
 * generic message code fill and read them by tag name through the XmlMessage methods. XmlTag,
 * XmlType and FieldType are parallel by index and describe the fields. Values go in through
 * setField(String, Object) and come back from getObjectField under the same tag names. Only object
 * values are accepted: the bool and int setters always return false and the typed getters always
 * throw.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.RadeProtocol
{
	/// <summary> This is the Java binding file for the XDML message
	/// "ResponseNewHost".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseNewHost : com.obrotro.xml.rt.XmlMessage
	{

		public System.String Routing;

		public System.String ErrorId;

		public System.String ErrorCode;

		/// <summary>
		/// The tag order here is the order all three static arrays share, so index 0 of XmlType and
		/// FieldType describes Routing; adding a field means extending all three at the same
		/// position.
		/// </summary>
		private static System.String[] XmlTag = new System.String[]{"Routing", "ErrorId", "ErrorCode"};

		private static int[] XmlType = new int[]{2, 2, 2};

		private static int[] FieldType = new int[]{2, 2, 2};

		public ResponseNewHost():base()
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
		/// An unknown tag name returns false instead of throwing, so a caller can tell a known
		/// field from an unrecognised one. A value that is not a string throws
		/// InvalidCastException, while null is stored as null.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("Routing", fieldName))
			{
				this.Routing = ((System.String) value);
				return true;
			}
			else if (StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = ((System.String) value);
				return true;
			}
			else if (StringImpl.equals("ErrorCode", fieldName))
			{
				this.ErrorCode = ((System.String) value);
				return true;
			}
			return false;
		}
		
		public bool getBooleanField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public int getIntField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public int[] getIntArrayField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		/// <summary>
		/// Unlike setField, an unknown name here throws IllegalArgumentException.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("Routing", fieldName))
			{
				return (System.String) Routing;
			}
			else if (StringImpl.equals("ErrorId", fieldName))
			{
				return (System.String) ErrorId;
			}
			else if (StringImpl.equals("ErrorCode", fieldName))
			{
				return (System.String) ErrorCode;
			}
			throw new java.lang.IllegalArgumentException();

		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
