/*
 * Models a session reset response that holds only ErrorId and ErrorCode as strings, and gives
 * generic message code name-based access through the XmlMessage methods. The static XmlTag,
 * XmlType and FieldType arrays describe the two fields in matching order. setField stores the two
 * known tags and reports success, and getObjectField returns them. Every boolean, int and
 * int-array accessor either returns false or throws, because the message has no such fields.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.RadeProtocol
{
	/// <summary> This is the Java binding file for the XDML message
	/// "ResponseResetSession".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseResetSession : com.obrotro.xml.rt.XmlMessage
	{

		public System.String ErrorId;

		public System.String ErrorCode;

		private static System.String[] XmlTag = new System.String[]{"ErrorId", "ErrorCode"};

		private static int[] XmlType = new int[]{2, 2};

		private static int[] FieldType = new int[]{2, 2};

		public ResponseResetSession():base()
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
		/// The cast runs before the assignment, so a value that is not a string throws
		/// InvalidCastException and leaves the field as it was.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("ErrorId", fieldName))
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
		/// The (System.String) casts apply to values already typed as string and change nothing. An
		/// unknown name throws IllegalArgumentException rather than returning null.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("ErrorId", fieldName))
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
