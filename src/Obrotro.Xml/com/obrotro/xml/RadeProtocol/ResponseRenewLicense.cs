/*
 * Represents a license renewal response with Duration, ErrorId and ErrorCode held as strings, read
 * and written by tag name through the XmlMessage members. Generic code reads the tag list from
 * getXmlTag and pairs each entry with the codes at the same index from getXmlType and
 * getFieldType. It then passes values to setField(String, Object). Duration is stored as text
 * exactly as given, and nothing here parses it into a number or a time.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.RadeProtocol
{
	/// <summary> This is the Java binding file for the XDML message
	/// "ResponseRenewLicense".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseRenewLicense : com.obrotro.xml.rt.XmlMessage
	{

		/// <summary>
		/// Kept as a string, so any numeric meaning must be parsed by the code that reads it.
		/// </summary>
		public System.String Duration;

		public System.String ErrorId;

		public System.String ErrorCode;

		private static System.String[] XmlTag = new System.String[]{"Duration", "ErrorId", "ErrorCode"};

		private static int[] XmlType = new int[]{2, 2, 2};

		private static int[] FieldType = new int[]{2, 2, 2};

		public ResponseRenewLicense():base()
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
			if (StringImpl.equals("Duration", fieldName))
			{
				this.Duration = ((System.String) value);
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
		/// Each branch returns the field as stored, which is null until setField has assigned it;
		/// only a name not in XmlTag throws.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("Duration", fieldName))
			{
				return (System.String) Duration;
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
		
		/// <summary>
		/// The text comes from ObjectImpl.jloToString, and the three field values are not added
		/// here.
		/// </summary>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
