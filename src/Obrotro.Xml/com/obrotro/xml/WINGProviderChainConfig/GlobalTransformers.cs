/*
 * Holds the global list of transformer chain references as a string array that generic XML code
 * fills one element at a time. Each setField call with the tag "TransformerChainRef" replaces the
 * array with a copy that is one element longer and ends in the new value, so elements keep the
 * order in which they were set. getObjectField returns that array. The other accessors return
 * false or throw, since there are no boolean or int fields.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.WINGProviderChainConfig
{
	/// <summary> This is the Java binding file for the XDML message
	/// "GlobalTransformers".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class GlobalTransformers : com.obrotro.xml.rt.XmlMessage
	{

		public System.String[] TransformerChainRef;

		private static System.String[] XmlTag = new System.String[]{"TransformerChainRef"};

		private static int[] XmlType = new int[]{2};

		private static int[] FieldType = new int[]{3};

		public GlobalTransformers():base()
		{
		}
		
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
		
		public bool setField(System.String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(System.String fieldName, int value)
		{
			return false;
		}
		
		public bool setField(System.String fieldName, System.Object value)
		{
			// No call removes or resets entries. For example, ["a", "b"] followed by a call with
			// "c" gives ["a", "b", "c"], and an instance filled twice holds both sets in sequence.
			if (StringImpl.equals("TransformerChainRef", fieldName))
			{
				if (this.TransformerChainRef == null)
				{
					System.String[] _value = new System.String[1];
					_value[0] = ((System.String) value);
					this.TransformerChainRef = _value;
				}
				else
				{
					int len = this.TransformerChainRef.Length;
					System.String[] newArray = new System.String[len + 1];
					java.lang.System.arraycopy(this.TransformerChainRef, 0, (Array)newArray, 0, len);
					newArray[len] = ((System.String) value);
					this.TransformerChainRef = newArray;
				}
				return true;
			}
			return false;
		}
		
		public bool getBooleanField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public int getIntField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public int[] getIntArrayField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("TransformerChainRef", fieldName))
			{
				// This is null when nothing has been set, never an empty array, because the array
				// is created only when the first value arrives.
				return (System.String[]) TransformerChainRef;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
        public System.Object MemberwiseClone()
        {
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
