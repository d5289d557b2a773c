/*
 * Models a response that lists CapabilityId entries alongside error details, so generic XML code
 * can fill and read it by field name through XmlMessage. CapabilityId and RemedyHint are lists,
 * and each setField call for them adds one element at the end; each call for any other field
 * overwrites it. Writes to unknown names return false, and reads of unknown names throw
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
	public sealed class ResponseCapabilities:XmlMessage
	{
		public CapabilityId [] CapabilityId;
		public System.String ErrorId;
		public System.String BrowserError;
		public MPSError MPSError;
		public System.String [] RemedyHint;
		/// <summary>
		/// Each of the three tables has seven entries; "CapabilityId*", "*ErrorId" and
		/// "&amp;BrowserError" differ from the bare names used in the lookups below.
		/// </summary>
		private static System.String [] XmlTag=new System.String[]{"ResponseCapabilities","1","MPSError","CapabilityId*","RemedyHint","*ErrorId",
		"&BrowserError"};
		private static int [] XmlType=new int[]{4,1,4,24,25,7,7};
		private static int [] FieldType=new int[]{7,7,20,20,7,7,7};
		
		public ResponseCapabilities()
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
		/// Both scalar overloads return false for every name, because all fields go through the
		/// object overload.
		/// </summary>
		public System.Boolean setField(System.String fieldName, int value)
		{
			return false;
		}
		
		public System.Boolean setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("CapabilityId", fieldName))
			{
				// With no array yet, the first id becomes a one-element array; with four ids
				// stored, the fifth call allocates length 5 and writes index 4.
				if (CapabilityId == null)
				{
					CapabilityId = new CapabilityId[]{((CapabilityId) value)};
				}
				else
				{
					int len1 = CapabilityId.Length;
					int len2 = len1 + 1;
					if (len2 < 0)
						throw new NegativeArraySizeException();
					CapabilityId[] array = new CapabilityId[len2];
					// Array.Copy keeps the earlier ids in order ahead of the new one; an array
					// handed out earlier by getObjectField is left unchanged.
					System.Array.Copy(CapabilityId, 0, array, 0, len1);
					array[len1] = ((CapabilityId) value);
					CapabilityId = array;
				}
				return true;
			}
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
				if (RemedyHint == null)
				{
					RemedyHint = new System.String[]{((System.String) value)};
				}
				else
				{
					int len1 = RemedyHint.Length;
					int len2 = len1 + 1;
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
		
		/// <summary>
		/// No boolean, int or int-array field exists, so this getter and the next two throw for any
		/// name.
		/// </summary>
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
		/// Hands back the stored array or object itself rather than a copy; a field that was never
		/// set yields null.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("CapabilityId", fieldName))
			{
				return CapabilityId;
			}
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
			// The shallow copy shares the CapabilityId and RemedyHint arrays with this instance
			// until setField swaps in a new array.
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
