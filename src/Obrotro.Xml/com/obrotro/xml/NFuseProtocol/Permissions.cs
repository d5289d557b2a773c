/*
 * Collects a list of permission identifier strings in a message accessed by field name. Each
 * setField(string, object) call with "PermissionId" appends one converted value and grows the
 * array by one. getObjectField hands back the array itself. An unknown name makes setField return
 * false and getObjectField throw IllegalArgumentException, and the bool and int accessors support
 * no names.
 */
namespace com.obrotro.xml.NFuseProtocol
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Permissions : com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// Null until the first value is set, and never an empty array, because the first append
		/// creates a one-element array.
		/// </summary>
		public string[] PermissionId;
		private static string[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
		public Permissions()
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
			if (com.ms.vjsharp.lang.StringImpl.equals("PermissionId", fieldName))
			{
				if (this.PermissionId == null)
				{
					this.PermissionId = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
				}
				else
				{
					// Appending copies into a fresh array one longer. With 2 ids already held,
					// count is 2, grown has length 3 and the new id lands at index 2. Duplicates
					// are kept in call order.
					int count = this.PermissionId.Length;
					string[] grown = new string[count + 1];
					java.lang.System.arraycopy(this.PermissionId, 0, grown, 0, count);
					grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.PermissionId = grown;
				}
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
			if (com.ms.vjsharp.lang.StringImpl.equals("PermissionId", fieldName))
			{
				return PermissionId;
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
