/*
 * Carries a ticket response's fields and exposes them by name for generic read and write code.
 * setField(String, Object) compares the name against ErrorId, BrowserError, MPSError, RemedyHint
 * and Ticket, casts the value and stores it, and returns false for any other name. getObjectField
 * maps the same names back and throws IllegalArgumentException otherwise. Only RemedyHint collects
 * several values, appended in call order; every other field keeps the last value set.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseTicket : com.obrotro.xml.rt.XmlMessage
	{
		public String ErrorId;
		
		public String BrowserError;
		
		public MPSError MPSError;
		
		public String[] RemedyHint;
		
		public String Ticket;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public ResponseTicket()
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
			// If the value is an object of another type, the cast throws InvalidCastException. The
			// field is then left unchanged and true is not returned.
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				this.ErrorId = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("BrowserError", fieldName))
			{
				this.BrowserError = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("MPSError", fieldName))
			{
				this.MPSError = (MPSError) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("RemedyHint", fieldName))
			{
				if (this.RemedyHint == null)
				{
					this.RemedyHint = new String[1];
					this.RemedyHint[0] = (String) value;
				}
				else
				{
					String[] newvalue = new String[this.RemedyHint.Length + 1];
					System.Array.Copy(this.RemedyHint, 0, newvalue, 0, this.RemedyHint.Length);
					newvalue[this.RemedyHint.Length] = (String) value;
					this.RemedyHint = newvalue;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Ticket", fieldName))
			{
				this.Ticket = (String) value;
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
			if (com.ms.vjsharp.lang.StringImpl.equals("ErrorId", fieldName))
			{
				return this.ErrorId;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("BrowserError", fieldName))
			{
				return this.BrowserError;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("MPSError", fieldName))
			{
				return this.MPSError;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("RemedyHint", fieldName))
			{
				// Returns the live array, or null if no RemedyHint was ever set. Changes a caller
				// makes to its elements show up in this object.
				return this.RemedyHint;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Ticket", fieldName))
			{
				return this.Ticket;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded. The object returned is the shallow copy
			// from base.MemberwiseClone, so the clone shares MPSError and the RemedyHint array
			// with this one until an append on either side replaces its own array reference.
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
