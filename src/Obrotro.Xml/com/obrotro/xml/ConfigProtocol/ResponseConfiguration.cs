/*
 * Answers a configuration request with two growing lists, ConfigurationChunk objects and
 * ChunkUnavailable objects, plus single NotRegistered and ErrorId strings. All of these are set
 * and read by field name. Each call with either list name appends one object in call order, while
 * the string names overwrite. setField returns false for any other name and for every bool or int
 * value. getObjectField returns the array references or strings and throws
 * IllegalArgumentException otherwise.
 */
namespace com.obrotro.xml.ConfigProtocol
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseConfiguration:com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ResponseConfiguration()
		{
		}
		
		/// <summary>
		/// setField(fieldName, value)
		/// </summary>
		public  bool  setField(System.String fieldName, bool value)
		{
			// This message has no bool field, so each call returns false; the int overload does
			// likewise.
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
			// Names are checked in this order. The two list names grow their arrays on every call,
			// and the two string names replace their value.
			if (com.ms.vjsharp.lang.StringImpl.equals("ConfigurationChunk", fieldName))
			{
				// A null array means nothing was added yet, so the first value starts a
				// one-element array.
				if (this.ConfigurationChunk == null)
				{
					this.ConfigurationChunk = new ConfigurationChunk[1];
					// A value that is not a ConfigurationChunk is kept as a null element, and the
					// call still returns true.
					this.ConfigurationChunk[0] = (ConfigurationChunk) ((value is ConfigurationChunk)?value:null);
				}
				else
				{
					// The array grows by one per call. For example, two stored chunks and a third
					// arriving give a three-slot array with the old two copied and the new one at
					// index 2.
					int oldlength = this.ConfigurationChunk.Length;
					ConfigurationChunk[] tmp = new ConfigurationChunk[oldlength + 1];
					java.lang.System.arraycopy(this.ConfigurationChunk, 0, tmp, 0, oldlength);
					tmp[oldlength] = (ConfigurationChunk) ((value is ConfigurationChunk)?value:null);
					this.ConfigurationChunk = tmp;
				}
				return true;
			}
			// The second list follows the same pattern with ChunkUnavailable elements; the two
			// lists grow independently, and their relative order is not recorded.
			if (com.ms.vjsharp.lang.StringImpl.equals("ChunkUnavailable", fieldName))
			{
				if (this.ChunkUnavailable == null)
				{
					this.ChunkUnavailable = new ChunkUnavailable[1];
					// A value of another type becomes a null element here as well.
					this.ChunkUnavailable[0] = (ChunkUnavailable) ((value is ChunkUnavailable)?value:null);
				}
				else
				{
					// Growth is by one slot per call, so n appends copy 0+1+…+(n-1) elements in
					// all.
					int oldlength = this.ChunkUnavailable.Length;
					ChunkUnavailable[] tmp = new ChunkUnavailable[oldlength + 1];
					java.lang.System.arraycopy(this.ChunkUnavailable, 0, tmp, 0, oldlength);
					tmp[oldlength] = (ChunkUnavailable) ((value is ChunkUnavailable)?value:null);
					this.ChunkUnavailable = tmp;
				}
				return true;
			}
			// NotRegistered holds one value; a later call replaces it.
			if (com.ms.vjsharp.lang.StringImpl.equals("NotRegistered", fieldName))
			{
				this.NotRegistered = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// ErrorId holds one value; a later call replaces it.
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// An unrecognised name gives false, while getObjectField throws for it.
			return false;
		}
		
		/// <summary>
		/// getField(fieldName)
		/// </summary>
		public  bool  getBooleanField(System.String fieldName)
		{
			// No bool or int fields exist, so this getter and the int and int-array getters throw
			// for every name.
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
			if (com.ms.vjsharp.lang.StringImpl.equals("ConfigurationChunk", fieldName))
			{
				// Both array getters return the live arrays, null before the first append and
				// possibly holding null entries.
				return (System.Object) this.ConfigurationChunk;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ChunkUnavailable", fieldName))
			{
				return (System.Object) this.ChunkUnavailable;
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
			// All instances return this one static array reference.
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
			// ObjectImpl.clone's result is not used; the shallow copy from base.MemberwiseClone
			// shares both arrays and their elements with the original until an append swaps in a
			// new array.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public ConfigurationChunk[] ConfigurationChunk;
		public ChunkUnavailable[] ChunkUnavailable;
		public System.String NotRegistered;
		public System.String ErrorId;
		private static System.String[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
	}
}
