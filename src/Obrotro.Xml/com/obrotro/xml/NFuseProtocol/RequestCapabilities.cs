/*
 * Models a capabilities request whose only field is the string Nil, reached by name through the
 * XmlMessage accessors. setField(string, object) accepts only "Nil" and returns false for any
 * other name. getObjectField returns Nil and throws IllegalArgumentException for any other name.
 * The bool, int and int-array accessors accept no name.
 */
namespace com.obrotro.xml.NFuseProtocol
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestCapabilities : com.obrotro.xml.rt.XmlMessage
	{
		public string Nil;
		private static string[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
		public RequestCapabilities()
		{
		}
		public string[] getXmlTag()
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
		/// There is no bool field, so this overload rejects every name by returning false.
		/// </summary>
		public bool setField(string fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(string fieldName, int value)
		{
			return false;
		}
		
		public bool setField(string fieldName, object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Nil", fieldName))
			{
				this.Nil = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			return false;
		}
		
		public bool getBooleanField(string fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int getIntField(string fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(string fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public object getObjectField(string fieldName)
		{
			// Nil is returned as stored, which is null until setField has assigned it.
			if (com.ms.vjsharp.lang.StringImpl.equals("Nil", fieldName))
			{
				return this.Nil;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
