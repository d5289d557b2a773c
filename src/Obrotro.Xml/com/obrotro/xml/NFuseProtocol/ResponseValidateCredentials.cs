/*
 * Holds a credential-validation response whose primitive setters and getters, unlike the string
 * and object ones, each serve one field. A bool reaches ShowPasswordExpiryWarning and an int
 * reaches DaysUntilPasswordExpiry, each through its own setField overload. Strings, the MPSError
 * object and RemedyHint entries go through the Object overload. The getters are split the same
 * way, so asking getIntField for the bool field, or getObjectField for either primitive, throws
 * IllegalArgumentException. Fields never set read back as false, 0 or null.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseValidateCredentials : com.obrotro.xml.rt.XmlMessage
	{
		public int DaysUntilPasswordExpiry;
		
		public bool ShowPasswordExpiryWarning;
		
		public String ErrorId;
		
		public String BrowserError;
		
		public MPSError MPSError;
		
		public String[] RemedyHint;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public ResponseValidateCredentials()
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
			// Only ShowPasswordExpiryWarning matches here. Passing DaysUntilPasswordExpiry returns
			// false, because the int field is set through its own overload.
			if (com.ms.vjsharp.lang.StringImpl.equals("ShowPasswordExpiryWarning", fieldName))
			{
				this.ShowPasswordExpiryWarning = value;
				return true;
			}
			return false;
		}
		
		public bool setField(String fieldName, int value)
		{
			// Stores the int exactly as given, with no range check, so zero or negative counts
			// pass through unchanged.
			if (com.ms.vjsharp.lang.StringImpl.equals("DaysUntilPasswordExpiry", fieldName))
			{
				this.DaysUntilPasswordExpiry = value;
				return true;
			}
			return false;
		}
		
		public bool setField(String fieldName, Object value)
		{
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
			// Each entry adds one element. The first call creates a one-element array, and later
			// calls copy the old array into one a slot longer, so after three calls the hints sit
			// at indices 0 to 2 in call order.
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
			return false;
		}
		
		public bool getBooleanField(String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ShowPasswordExpiryWarning", fieldName))
			{
				return this.ShowPasswordExpiryWarning;
			}
			// Any name other than ShowPasswordExpiryWarning throws rather than returning a
			// default.
			throw new java.lang.IllegalArgumentException();
		}
		
		public int getIntField(String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("DaysUntilPasswordExpiry", fieldName))
			{
				return this.DaysUntilPasswordExpiry;
			}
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
				return this.RemedyHint;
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
