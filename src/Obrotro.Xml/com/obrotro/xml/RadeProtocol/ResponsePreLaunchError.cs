/*
 * Carries a two-field error response, ErrorId and ErrorCode, both strings, and lets generic
 * message code fill and read it by tag name. XmlTag, XmlType and FieldType are parallel by
 * position, and every caller gets the same static arrays. setField(String, Object) and
 * getObjectField do the name matching. The boolean and int accessors have no field to reach, so
 * those setters return false and those getters throw IllegalArgumentException.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.RadeProtocol
{
	/// <summary> This is the Java binding file for the XDML message
	/// "ResponsePreLaunchError".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponsePreLaunchError : com.obrotro.xml.rt.XmlMessage
	{

		public System.String ErrorId;

		public System.String ErrorCode;

		private static System.String[] XmlTag = new System.String[]{"ErrorId", "ErrorCode"};

		private static int[] XmlType = new int[]{2, 2};

		private static int[] FieldType = new int[]{2, 2};

		public ResponsePreLaunchError():base()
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
		/// A second call with the same tag overwrites the earlier value, and no earlier value is
		/// kept.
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
		
		/// <summary>
		/// base.MemberwiseClone makes a shallow copy, so the clone shares the same string
		/// references. ObjectImpl.clone runs first, and the object returned comes from
		/// base.MemberwiseClone.
		/// </summary>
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
