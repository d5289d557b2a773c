/*
 * Carries a component's instance id, its version and a growing list of configuration chunk ids,
 * which callers set and read by field name. The two single-valued names store a string and
 * overwrite on repeat. Each "ConfigurationChunkId" call instead appends one string to the array,
 * in call order. setField returns false for any other name and for every bool or int value.
 * getObjectField returns the stored strings or the array reference and throws
 * IllegalArgumentException for unknown names.
 */
namespace com.obrotro.xml.ConfigProtocol
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestConfiguration:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RequestConfiguration()
		{
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, bool value)
		{
			// No bool field exists, so false is returned for every name; the int overload is the
			// same.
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
			// Names are matched exactly, in this order; the first two fields keep only the last
			// value set.
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentInstanceId", fieldName))
			{
				this.ComponentInstanceId = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentVersion", fieldName))
			{
				this.ComponentVersion = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// Each call with this name adds one element rather than replacing the list.
			if (com.ms.vjsharp.lang.StringImpl.equals("ConfigurationChunkId", fieldName))
			{
				// A null array means no id has arrived yet, so the first value starts a
				// one-element array.
				if (this.ConfigurationChunkId == null)
				{
					this.ConfigurationChunkId = new System.String[1];
					this.ConfigurationChunkId[0] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				}
				else
				{
					// The array is replaced by a copy one longer. For example, with ["a","b"] a
					// third value "c" gives a new array of length 3, copies the 2 old entries,
					// then sets index 2 to "c". Order of arrival is kept, and n appends copy
					// 0+1+…+(n-1) elements in all.
					int oldlength = this.ConfigurationChunkId.Length;
					System.String[] tmp = new System.String[oldlength + 1];
					java.lang.System.arraycopy(this.ConfigurationChunkId, 0, tmp, 0, oldlength);
					tmp[oldlength] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.ConfigurationChunkId = tmp;
				}
				return true;
			}
			// Unknown names yield false, while the getter throws for them.
			return false;
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  bool  getBooleanField(System.String fieldName)
		{
			// All fields are strings or a string array, so this getter and the int and int-array
			// getters always throw.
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
			if (com.ms.vjsharp.lang.StringImpl.equals("ConfigurationChunkId", fieldName))
			{
				// Returns the live array, not a copy, and null if no id was ever set; changes to
				// its elements through the returned reference change this message.
				return (System.Object) ConfigurationChunkId;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getXmlTag
		/// </summary>
		public  System.String[]  getXmlTag()
		{
			// All instances share this one static array reference.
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
			// ObjectImpl.clone's result is unused; base.MemberwiseClone gives a shallow copy, so
			// the clone and the original share the same ConfigurationChunkId array until one of
			// them appends and swaps in a new array.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public System.String ComponentInstanceId;
		public System.String ComponentVersion;
		public System.String[] ConfigurationChunkId;
		private static System.String[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
	}
}
