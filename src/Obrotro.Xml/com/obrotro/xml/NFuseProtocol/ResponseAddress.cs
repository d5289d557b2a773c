/*
 * Holds one response message as public fields and lets generic XML code write and read them by
 * name through the XmlMessage members. The three static tables describe the message's tags by
 * index, while setField and the get*Field methods map a field-name string to the matching field. A
 * write that names an unknown field returns false, but a read of an unknown name throws
 * IllegalArgumentException, so callers must handle the two directions differently. Each setField
 * call for RemedyHint adds one entry, so repeated calls build a list in arrival order.
 */
using System;
using com.obrotro.xml.rt;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
namespace com.obrotro.xml.NFuseProtocol
{
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ResponseAddress:XmlMessage
	{
		public System.String ErrorId;
		public System.String BrowserError;
		public MPSError MPSError;
		/// <summary>
		/// Stays null until the first RemedyHint write; there is no empty-array state.
		/// </summary>
		public System.String [] RemedyHint;
		/// <summary>
		/// The only int field: it is written through the int overload of setField and read through
		/// getIntField, while the object overloads return false or throw for this name.
		/// </summary>
		public int RetryDelayHint;
		public System.String RetryReason;
		public System.String RetryKey;
		public ServerAddress ServerAddress;
		public System.String ServerType;
		public System.String ConnectionType;
		public System.String ClientType;
		public System.String TicketTag;
		public System.String DisconnectedSession;
		public SSLRelayAddress SSLRelayAddress;
		public System.String FarmLoadHint;
		public CGPAddress CGPAddress;
		/// <summary>
		/// XmlTag, XmlType and FieldType each hold 19 entries; adding or removing a tag without a
		/// matching entry in both int tables breaks that equal length. Some tags carry a leading
		/// "*" or "&amp;", but setField and getObjectField compare bare names without them.
		/// </summary>
		private static System.String [] XmlTag=new System.String[]{"ResponseAddress","1","MPSError","RemedyHint","Server","ServerAddress",
		"ClientType","TicketTag","DisconnectedSession","SSLRelayAddress","FarmLoadHint","CGPAddress","*ErrorId","&BrowserError",
		"&RetryDelayHint","&RetryReason","&RetryKey","&ServerType","&ConnectionType"};
		private static int [] XmlType=new int[]{4,1,4,25,16,4,5,5,5,20,5,4,7,7,23,5,5,5,5};
		private static int [] FieldType=new int[]{7,7,20,7,4,20,7,7,7,20,7,20,7,7,1,7,7,7,7};
		
		public ResponseAddress()
		{
		}
		/// <summary>
		/// The getters return the shared static arrays themselves, so a caller that writes into one
		/// changes it for every instance.
		/// </summary>
		public System.String[] getXmlTag()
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
		/// <summary>
		/// There is no boolean field, so this always returns false, and getBooleanField always
		/// throws.
		/// </summary>
		public System.Boolean setField(System.String fieldName, System.Boolean value)
		{
			return false;
		}
		
		public System.Boolean setField(System.String fieldName, int value)
		{
			if (StringImpl.equals("RetryDelayHint", fieldName))
			{
				RetryDelayHint = value;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Compares fieldName with each field name in turn and casts value to that field's type; a
		/// value of another type throws InvalidCastException instead of returning false, while null
		/// is stored as is. Names with no match, RetryDelayHint among them, return false.
		/// </summary>
		public System.Boolean setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("ErrorId", fieldName))
			{
				ErrorId = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("BrowserError", fieldName))
			{
				BrowserError = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("MPSError", fieldName))
			{
				MPSError = ((MPSError) value);
				return true;
			}
			if (StringImpl.equals("RemedyHint", fieldName))
			{
				// The first hint creates a one-element array.
				if (RemedyHint == null)
				{
					RemedyHint = new System.String[]{((System.String) value)};
				}
				else
				{
					// Later hints go into a new array one longer: with two hints stored, a third
					// call builds a length-3 array and puts the value at index 2, so an array
					// fetched earlier through getObjectField keeps its old length.
					int len1 = RemedyHint.Length;
					int len2 = len1 + 1;
					// len1 + 1 goes negative only when len1 is int.MaxValue and the sum wraps,
					// which is reported as NegativeArraySizeException.
					if (len2 < 0)
						throw new NegativeArraySizeException();
					System.String[] array = new System.String[len2];
					System.Array.Copy(RemedyHint, 0, array, 0, len1);
					array[len1] = ((System.String) value);
					RemedyHint = array;
				}
				return true;
			}
			if (StringImpl.equals("RetryReason", fieldName))
			{
				RetryReason = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("RetryKey", fieldName))
			{
				RetryKey = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("ServerAddress", fieldName))
			{
				ServerAddress = ((ServerAddress) value);
				return true;
			}
			if (StringImpl.equals("ServerType", fieldName))
			{
				ServerType = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("ConnectionType", fieldName))
			{
				ConnectionType = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("ClientType", fieldName))
			{
				ClientType = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("TicketTag", fieldName))
			{
				TicketTag = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("DisconnectedSession", fieldName))
			{
				DisconnectedSession = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("SSLRelayAddress", fieldName))
			{
				SSLRelayAddress = ((SSLRelayAddress) value);
				return true;
			}
			if (StringImpl.equals("FarmLoadHint", fieldName))
			{
				FarmLoadHint = ((System.String) value);
				return true;
			}
			if (StringImpl.equals("CGPAddress", fieldName))
			{
				CGPAddress = ((CGPAddress) value);
				return true;
			}
			return false;
		}
		
		public System.Boolean getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// Only RetryDelayHint can be read here; any other name, object fields included, throws
		/// IllegalArgumentException.
		/// </summary>
		public int getIntField(System.String fieldName)
		{
			if (StringImpl.equals("RetryDelayHint", fieldName))
			{
				return RetryDelayHint;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// Returns the stored reference itself, so arrays and nested objects are shared with the
		/// caller, and null comes back for a known field that was never set.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("ErrorId", fieldName))
			{
				return ErrorId;
			}
			if (StringImpl.equals("BrowserError", fieldName))
			{
				return BrowserError;
			}
			if (StringImpl.equals("MPSError", fieldName))
			{
				return MPSError;
			}
			if (StringImpl.equals("RemedyHint", fieldName))
			{
				return RemedyHint;
			}
			if (StringImpl.equals("RetryReason", fieldName))
			{
				return RetryReason;
			}
			if (StringImpl.equals("RetryKey", fieldName))
			{
				return RetryKey;
			}
			if (StringImpl.equals("ServerAddress", fieldName))
			{
				return ServerAddress;
			}
			if (StringImpl.equals("ServerType", fieldName))
			{
				return ServerType;
			}
			if (StringImpl.equals("ConnectionType", fieldName))
			{
				return ConnectionType;
			}
			if (StringImpl.equals("ClientType", fieldName))
			{
				return ClientType;
			}
			if (StringImpl.equals("TicketTag", fieldName))
			{
				return TicketTag;
			}
			if (StringImpl.equals("DisconnectedSession", fieldName))
			{
				return DisconnectedSession;
			}
			if (StringImpl.equals("SSLRelayAddress", fieldName))
			{
				return SSLRelayAddress;
			}
			if (StringImpl.equals("FarmLoadHint", fieldName))
			{
				return FarmLoadHint;
			}
			if (StringImpl.equals("CGPAddress", fieldName))
			{
				return CGPAddress;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			// base.MemberwiseClone makes a shallow copy, so the clone shares RemedyHint,
			// ServerAddress, MPSError and the other nested objects with this instance until
			// setField replaces one of them on either side.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
