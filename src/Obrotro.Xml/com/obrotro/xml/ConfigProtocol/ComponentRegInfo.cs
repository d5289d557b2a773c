/*
 * Holds one registration item made of a key string and a text content string, which callers set
 * and read by field name. The object overload of setField accepts "key" and the element's own name
 * "ComponentRegInfo"; the latter stores into content. It returns false for any other name and for
 * every bool or int value. getObjectField reads back the same two names and throws
 * IllegalArgumentException otherwise. RequestRegistration collects instances of this type into its
 * ComponentRegInfo array.
 */
namespace com.obrotro.xml.ConfigProtocol
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ComponentRegInfo:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ComponentRegInfo()
		{
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, bool value)
		{
			// No bool field exists here, so each call returns false whatever the name; the int
			// overload below does the same.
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
			// Checks run in this order, and setting a name twice keeps only the last value.
			if (com.ms.vjsharp.lang.StringImpl.equals("key", fieldName))
			{
				this.key = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// The element's own tag name selects the text content, not a field called
			// ComponentRegInfo.
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentRegInfo", fieldName))
			{
				this.content = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// Unknown names are reported with false, whereas getObjectField throws
			// IllegalArgumentException for them.
			return false;
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  bool  getBooleanField(System.String fieldName)
		{
			// This type stores only strings, so this getter and the int and int-array getters
			// always throw.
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
			if (com.ms.vjsharp.lang.StringImpl.equals("key", fieldName))
			{
				return (System.Object) key;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentRegInfo", fieldName))
			{
				return (System.Object) this.content;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getXmlTag
		/// </summary>
		public  System.String[]  getXmlTag()
		{
			// Every instance returns the same static array reference, so callers must not change
			// it for one message only.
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
			// ObjectImpl.clone runs first and its result is dropped; the returned object is
			// base.MemberwiseClone's shallow copy, which shares the key and content strings.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public System.String key;
		public System.String content;
		private static System.String[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
	}
}
