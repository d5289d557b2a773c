/*
 * Collects session context entries into one array, filled and read by name through the XmlMessage
 * methods. Each setField call with the key "SessionContextEntry" appends one SessionContextEntry,
 * so the array keeps the order of the calls. getObjectField returns that array, or null when
 * nothing was added.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class SessionContext : com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// The field has the same name as its element type. Inside this class, new
		/// SessionContextEntry[...] and the casts still refer to the type, because those positions
		/// only look up types.
		/// </summary>
		public SessionContextEntry[] SessionContextEntry;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public SessionContext()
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
		
		public bool setField(String fieldName, Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContextEntry", fieldName))
			{
				// For example, with entries a and b stored, adding c allocates a three-slot array,
				// copies a and b to slots 0 and 1, and puts c in slot 2. The old array is dropped,
				// not modified.
				if (this.SessionContextEntry == null)
				{
					this.SessionContextEntry = new SessionContextEntry[1];
					this.SessionContextEntry[0] = (SessionContextEntry) value;
				}
				else
				{
					SessionContextEntry[] newvalue = new SessionContextEntry[this.SessionContextEntry.Length + 1];
					System.Array.Copy(this.SessionContextEntry, 0, newvalue, 0, this.SessionContextEntry.Length);
					newvalue[this.SessionContextEntry.Length] = (SessionContextEntry) value;
					this.SessionContextEntry = newvalue;
				}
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
		
		public Object getObjectField(String fieldName)
		{
			// Returns the array itself, so writing to its elements changes this object's entries.
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContextEntry", fieldName))
			{
				return this.SessionContextEntry;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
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
