/*
 * Answers a chunk-id request with a growing list of configuration chunk ids plus two single
 * strings, NotRegistered and ErrorId, all set and read by field name. Each "ConfigurationChunkId"
 * call appends one id in call order, while the two string names overwrite on repeat. setField
 * returns false for any other name and for every bool or int value. getObjectField returns the
 * array reference or a string and throws IllegalArgumentException for anything else.
 */
namespace com.obrotro.xml.ConfigProtocol
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseChunkIds:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ResponseChunkIds()
		{
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, bool value)
		{
			// No bool field exists, so false comes back for every name; the int overload is the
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
			// Exact-name checks run in this order, and only this name adds to a list; the others
			// replace.
			if (com.ms.vjsharp.lang.StringImpl.equals("ConfigurationChunkId", fieldName))
			{
				// A null array means no id yet, so the first value makes a one-element array.
				if (this.ConfigurationChunkId == null)
				{
					this.ConfigurationChunkId = new System.String[1];
					this.ConfigurationChunkId[0] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				}
				else
				{
					// Appending copies into an array one slot longer. For example, from ["x"] a
					// value "y" yields a length-2 array ["x","y"], so ids stay in the order they
					// were set.
					int oldlength = this.ConfigurationChunkId.Length;
					System.String[] tmp = new System.String[oldlength + 1];
					java.lang.System.arraycopy(this.ConfigurationChunkId, 0, tmp, 0, oldlength);
					tmp[oldlength] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.ConfigurationChunkId = tmp;
				}
				return true;
			}
			// Single-valued: a second NotRegistered value replaces the first.
			if (com.ms.vjsharp.lang.StringImpl.equals("NotRegistered", fieldName))
			{
				this.NotRegistered = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// ErrorId is single-valued too and is overwritten by a later call.
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// Unknown names produce false here but an exception in getObjectField.
			return false;
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  bool  getBooleanField(System.String fieldName)
		{
			// The fields are strings or a string array, so this getter and the int and int-array
			// getters throw for every name.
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
			if (com.ms.vjsharp.lang.StringImpl.equals("ConfigurationChunkId", fieldName))
			{
				// Returns the live array, which is null until an id is set; writing to its
				// elements changes this message.
				return (System.Object) ConfigurationChunkId;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("NotRegistered", fieldName))
			{
				return (System.Object) this.NotRegistered;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				return (System.Object) this.ErrorId;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// getXmlTag
		/// </summary>
		public  System.String[]  getXmlTag()
		{
			// The static array is returned itself and is the same for all instances.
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
			// ObjectImpl.clone's result is discarded; base.MemberwiseClone makes a shallow copy,
			// so the chunk id array is shared with the clone until one side appends.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public System.String[] ConfigurationChunkId;
		public System.String NotRegistered;
		public System.String ErrorId;
		private static System.String[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
	}
}
