/*
 * Holds a response that carries only error details: an error id, a browser error string, an
 * MPSError object and a list of remedy hints. Generic XML code writes them by name with setField,
 * which overwrites the first three and appends to RemedyHint, and reads them back with
 * getObjectField. Unknown names make setField return false but make getObjectField throw
 * IllegalArgumentException.
 */
using System;
using com.obrotro.xml.rt;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
namespace com.obrotro.xml.NFuseProtocol
{
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseDisconnectUserSessions:XmlMessage
	{
		public System.String ErrorId;
		public System.String BrowserError;
		public MPSError MPSError;
		public System.String [] RemedyHint;
		/// <summary>
		/// Six entries in each of the three tables; the "*" and "&amp;" prefixes are not part of
		/// the names that setField compares.
		/// </summary>
		private static System.String [] XmlTag=new System.String[]{"ResponseDisconnectUserSessions","1","MPSError","RemedyHint","*ErrorId","&BrowserError"};
		private static int [] XmlType=new int[]{4,1,4,25,7,7};
		private static int [] FieldType=new int[]{7,7,20,7,7,7};
		
		public ResponseDisconnectUserSessions()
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
		public System.Boolean setField(System.String fieldName, System.Boolean value)
		{
			return false;
		}
		
		/// <summary>
		/// No int or boolean field exists, so both scalar overloads return false for any name.
		/// </summary>
		public System.Boolean setField(System.String fieldName, int value)
		{
			return false;
		}
		
		public System.Boolean setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("ErrorId", fieldName))
			{
				ErrorId = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("BrowserError", fieldName))
			{
				BrowserError = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("MPSError", fieldName))
			{
				MPSError = ((MPSError) value);
				return true;
			}
			if (StringImpl.equals("RemedyHint", fieldName))
			{
				// Each hint lengthens the array by one through a fresh copy, so three calls give
				// three hints in call order, and an array read earlier keeps its old contents.
				if (RemedyHint == null)
				{
					RemedyHint = new System.String[]{((System.String) value)};
				}
				else
				{
					int len1 = RemedyHint.Length;
					int len2 = len1 + 1;
					// Catches len1 + 1 wrapping negative at int.MaxValue.
					if (len2 < 0)
						throw new NegativeArraySizeException();
					System.String[] array = new System.String[len2];
					System.Array.Copy(RemedyHint, 0, array, 0, len1);
					array[len1] = ((System.String) value);
					RemedyHint = array;
				}
				return true;
			}
			return false;
		}
		
		public System.Boolean getBooleanField(System.String fieldName)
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
		/// Returns the stored reference, so the caller shares the RemedyHint array and MPSError
		/// object with this instance.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("ErrorId", fieldName))
			{
				return ErrorId;
			}
			if (StringImpl.equals("BrowserError", fieldName))
			{
				return BrowserError;
			}
			if (StringImpl.equals("MPSError", fieldName))
			{
				return MPSError;
			}
			if (StringImpl.equals("RemedyHint", fieldName))
			{
				return RemedyHint;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			// base.MemberwiseClone copies field references only, so the clone and this instance
			// share RemedyHint and MPSError.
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
