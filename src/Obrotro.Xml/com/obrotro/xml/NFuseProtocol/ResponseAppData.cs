/*
 * Carries one response message holding error details, a list of AppDataSet entries and a CRC
 * string, and exposes them to generic XML code by field name through XmlMessage. setField fills
 * the fields one call at a time, appending to RemedyHint and AppDataSet, and getObjectField hands
 * the stored references back. With no boolean or int fields, both scalar setField overloads return
 * false and every scalar getter throws IllegalArgumentException.
 */
using System;
using com.obrotro.xml.rt;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
namespace com.obrotro.xml.NFuseProtocol
{
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseAppData:XmlMessage
	{
		public System.String ErrorId;
		public System.String BrowserError;
		public MPSError MPSError;
		public System.String [] RemedyHint;
		public AppDataSet [] AppDataSet;
		public System.String CRC;
		/// <summary>
		/// The three tables each have eight entries; the list tag is written "AppDataSet*", while
		/// setField and getObjectField match the plain name "AppDataSet".
		/// </summary>
		private static System.String [] XmlTag=new System.String[]{"ResponseAppData","1","MPSError","RemedyHint","AppDataSet*","*ErrorId",
		"&BrowserError","&CRC"};
		private static int [] XmlType=new int[]{4,1,4,24,24,7,7,7};
		private static int [] FieldType=new int[]{7,7,20,7,20,7,7,7};
		
		public ResponseAppData()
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
		/// Every call returns false, including one that names CRC, because CRC is a string set
		/// through the object overload.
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
			// Grows the same way as RemedyHint: a null array becomes a one-element array,
			// otherwise the contents move to a new array one longer. Three calls yield a length-3
			// array in call order, and each call copies all earlier entries.
			if (StringImpl.equals("AppDataSet", fieldName))
			{
				if (AppDataSet == null)
				{
					AppDataSet = new AppDataSet[]{((AppDataSet) value)};
				}
				else
				{
					int len1 = AppDataSet.Length;
					int len2 = len1 + 1;
					// Catches the wrap of len1 + 1 when len1 is int.MaxValue.
					if (len2 < 0)
						throw new NegativeArraySizeException();
					AppDataSet[] array = new AppDataSet[len2];
					System.Array.Copy(AppDataSet, 0, array, 0, len1);
					array[len1] = ((AppDataSet) value);
					AppDataSet = array;
				}
				return true;
			}
			if (StringImpl.equals("CRC", fieldName))
			{
				CRC = ((System.String) value);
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
		/// An unknown name throws rather than returning null, while a known but unset field returns
		/// null.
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
			if (StringImpl.equals("AppDataSet", fieldName))
			{
				return AppDataSet;
			}
			if (StringImpl.equals("CRC", fieldName))
			{
				return CRC;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			// The copy is shallow: the clone and this instance share the AppDataSet and RemedyHint
			// arrays and the MPSError object.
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
