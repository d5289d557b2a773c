/*
 * Holds the fields of one response message and lets generic code read and write them by name
 * through the XmlMessage methods. setField(String, Object) matches the name against five keys,
 * casts the value to the field's type and stores it, or returns false for any other name. ErrorId,
 * BrowserError and MPSError hold one value each, so a later call replaces an earlier one.
 * RemedyHint and ServerFarmData grow by one element per call, in call order. getObjectField reads
 * the same five names back and throws IllegalArgumentException for any other.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseServerFarmData : com.obrotro.xml.rt.XmlMessage
	{
		public String ErrorId;
		
		public String BrowserError;
		
		public MPSError MPSError;
		
		public String[] RemedyHint;
		
		public ServerFarmData[] ServerFarmData;
		
		/// <summary>
		/// Shared by every instance. getXmlTag, getXmlType and getFieldType return these array
		/// references themselves, so writing into a returned array changes it for all instances.
		/// </summary>
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public ResponseServerFarmData()
		{
		}
		
		public String[] getXmlTag()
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
		/// No field here takes a bool or int, so both primitive setters return false for every
		/// name, and getBooleanField, getIntField and getIntArrayField throw.
		/// </summary>
		public bool setField(String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(String fieldName, int value)
		{
			return false;
		}
		
		public bool setField(String fieldName, Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("BrowserError", fieldName))
			{
				this.BrowserError = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("MPSError", fieldName))
			{
				this.MPSError = (MPSError) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("RemedyHint", fieldName))
			{
				if (this.RemedyHint == null)
				{
					this.RemedyHint = new String[1];
					this.RemedyHint[0] = (String) value;
				}
				else
				{
					// Appends by copying into an array one slot longer. With two hints stored, a
					// third call allocates length 3, copies indices 0 and 1, and puts the new
					// value at index 2. A null value casts without error and is stored as an
					// element.
					String[] newvalue = new String[this.RemedyHint.Length + 1];
					System.Array.Copy(this.RemedyHint, 0, newvalue, 0, this.RemedyHint.Length);
					newvalue[this.RemedyHint.Length] = (String) value;
					this.RemedyHint = newvalue;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerFarmData", fieldName))
			{
				if (this.ServerFarmData == null)
				{
					this.ServerFarmData = new ServerFarmData[1];
					this.ServerFarmData[0] = (ServerFarmData) value;
				}
				else
				{
					ServerFarmData[] newvalue = new ServerFarmData[this.ServerFarmData.Length + 1];
					System.Array.Copy(this.ServerFarmData, 0, newvalue, 0, this.ServerFarmData.Length);
					newvalue[this.ServerFarmData.Length] = (ServerFarmData) value;
					this.ServerFarmData = newvalue;
				}
				return true;
			}
			return false;
		}
		
		public bool getBooleanField(String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int getIntField(String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public Object getObjectField(String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				return this.ErrorId;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("BrowserError", fieldName))
			{
				return this.BrowserError;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("MPSError", fieldName))
			{
				return this.MPSError;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("RemedyHint", fieldName))
			{
				return this.RemedyHint;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerFarmData", fieldName))
			{
				return this.ServerFarmData;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
