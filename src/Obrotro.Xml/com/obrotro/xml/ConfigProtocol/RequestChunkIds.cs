/*
 * Carries a component's instance id and version as two strings, which callers set and read by
 * field name. The object overload of setField accepts exactly "ComponentInstanceId" and
 * "ComponentVersion" and returns false for any other name. It also returns false for every bool or
 * int value. getObjectField returns the same two fields and throws IllegalArgumentException
 * otherwise. Because both fields hold a single value, a name that is set again replaces the
 * earlier value. The tag and type tables are static and shared by all instances.
 */
namespace com.obrotro.xml.ConfigProtocol
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestChunkIds:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RequestChunkIds()
		{
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, bool value)
		{
			// Neither field is a bool, so every call returns false; the int overload below behaves
			// the same.
			return false;
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, int value)
		{
			return false;
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, System.Object value)
		{
			// Names are tested in this order with an exact match on the literal.
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentInstanceId", fieldName))
			{
				this.ComponentInstanceId = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// Unlike the list fields of other messages here, the version is single-valued, so a
			// later value overwrites an earlier one.
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentVersion", fieldName))
			{
				this.ComponentVersion = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// Returning false tells the caller the name is not a field of this message;
			// getObjectField throws instead for such a name.
			return false;
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  bool  getBooleanField(System.String fieldName)
		{
			// Both fields are strings, so this getter and the int and int-array getters throw for
			// every name.
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  int  getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  int[]  getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  System.Object  getObjectField(System.String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentInstanceId", fieldName))
			{
				return (System.Object) ComponentInstanceId;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentVersion", fieldName))
			{
				return (System.Object) this.ComponentVersion;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getXmlTag
		/// </summary>
		public  System.String[]  getXmlTag()
		{
			// Returns the static array itself, the same reference for every instance.
			return XmlTag;
		}
		
		/// <summary>
		/// getXmlType
		/// </summary>
		public  int[]  getXmlType()
		{
			return XmlType;
		}
		
		/// <summary>
		/// getFieldType
		/// </summary>
		public  int[]  getFieldType()
		{
			return FieldType;
		}
		
		/// <summary>
		/// toString
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// memberwiseClone
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)][com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public  System.Object  MemberwiseClone()
		{
			// ObjectImpl.clone's result is dropped; base.MemberwiseClone returns a shallow copy
			// that shares both strings with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public System.String ComponentInstanceId;
		public System.String ComponentVersion;
		private static System.String[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
	}
}
