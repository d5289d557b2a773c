/*
 * Holds a single farm name and lets generic message code set and read it by the key
 * "ServerFarmName". ResponseServerFarmData collects instances of this class in its ServerFarmData
 * array, one per setField call there.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ServerFarmData : com.obrotro.xml.rt.XmlMessage
	{
		public String ServerFarmName;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public ServerFarmData()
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
		
		public bool setField(String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(String fieldName, int value)
		{
			return false;
		}
		
		/// <summary>
		/// ServerFarmName is the only key accepted. A later call replaces the earlier name, and any
		/// other key returns false without changing anything.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerFarmName", fieldName))
			{
				this.ServerFarmName = (String) value;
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
		
		/// <summary>
		/// Reading any other name throws IllegalArgumentException instead of returning null.
		/// </summary>
		public Object getObjectField(String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerFarmName", fieldName))
			{
				return this.ServerFarmName;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			// ObjectImpl.clone runs first and its result is ignored. The copy actually returned
			// comes from base.MemberwiseClone.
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
