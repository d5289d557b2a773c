/*
 * Carries a component's instance id, its version and a list of ComponentRegInfo objects, which
 * callers set and read by field name. The two string names overwrite on repeat. Each
 * "ComponentRegInfo" call appends one object to the array, in call order. setField returns false
 * for any other name and for every bool or int value. getObjectField returns the strings or the
 * array reference and throws IllegalArgumentException for unknown names.
 */
namespace com.obrotro.xml.ConfigProtocol
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestRegistration:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RequestRegistration()
		{
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, bool value)
		{
			// No bool field exists here, so the answer is always false; the int overload does the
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
			// Exact-name checks run in this order; the two string fields hold only the last value
			// set.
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
			// The field and its element type share the name ComponentRegInfo, so inside this class
			// the bare name can refer to either one, depending on where it is used.
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentRegInfo", fieldName))
			{
				// With no array yet, the first object starts a one-element array.
				if (this.ComponentRegInfo == null)
				{
					this.ComponentRegInfo = new ComponentRegInfo[1];
					// A value that is not a ComponentRegInfo is stored as null, and the call still
					// returns true and still adds a slot.
					this.ComponentRegInfo[0] = (ComponentRegInfo) ((value is ComponentRegInfo)?value:null);
				}
				else
				{
					// The array grows by exactly one per call: for three stored items, a four-slot
					// array is made, the three are copied over and the new item goes to index 3.
					int oldlength = this.ComponentRegInfo.Length;
					ComponentRegInfo[] tmp = new ComponentRegInfo[oldlength + 1];
					java.lang.System.arraycopy(this.ComponentRegInfo, 0, tmp, 0, oldlength);
					tmp[oldlength] = (ComponentRegInfo) ((value is ComponentRegInfo)?value:null);
					this.ComponentRegInfo = tmp;
				}
				return true;
			}
			// false marks an unknown name; getObjectField throws for the same name.
			return false;
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  bool  getBooleanField(System.String fieldName)
		{
			// No bool or int field exists, so this getter and the int and int-array getters throw
			// for any name.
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
			if (com.ms.vjsharp.lang.StringImpl.equals("ComponentRegInfo", fieldName))
			{
				// Returns the live array, which is null before the first append and may hold null
				// entries from values of another type.
				return (System.Object) this.ComponentRegInfo;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getXmlTag
		/// </summary>
		public  System.String[]  getXmlTag()
		{
			// Every instance hands out this same static array.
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
			// The clone comes from base.MemberwiseClone and is shallow, so both objects share the
			// ComponentRegInfo array and its elements until the next append replaces the array in
			// one of them.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public System.String ComponentInstanceId;
		public System.String ComponentVersion;
		public ComponentRegInfo[] ComponentRegInfo;
		private static System.String[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
	}
}
