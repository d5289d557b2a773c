/*
 * Holds an encoding label and a password string as a message whose fields are read and written by
 * name through the XmlMessage accessors. setField(string, object) stores a value under a
 * recognised name and returns false for any other name. getObjectField reads the value back and
 * throws IllegalArgumentException for an unknown name. The bool, int and int-array accessors
 * accept no name at all.
 */
namespace com.obrotro.xml.NFuseProtocol
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Password : com.obrotro.xml.rt.XmlMessage
	{
		public string encoding;
		public string PasswordText;
		/// <summary>
		/// Static, so one tag array is shared by every Password, and getXmlTag returns that same
		/// array rather than a copy.
		/// </summary>
		private static string[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
		public Password()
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
			if (com.ms.vjsharp.lang.StringImpl.equals("encoding", fieldName))
			{
				this.encoding = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// The external name "Password" maps to the PasswordText field, so a lookup by the C#
			// field name PasswordText matches nothing.
			if (com.ms.vjsharp.lang.StringImpl.equals("Password", fieldName))
			{
				this.PasswordText = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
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
			if (com.ms.vjsharp.lang.StringImpl.equals("encoding", fieldName))
			{
				return encoding;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Password", fieldName))
			{
				return PasswordText;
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
