/*
 * Describes an aggregator entry in a provider-chain configuration: a factory string, a list of
 * Parameter messages and a list of transformer chain reference strings. The two list fields grow
 * by one element on each setField call. Calling setField once for each repeated element in turn
 * therefore leaves the arrays in that order. XmlType gives Parameter the same code used for the
 * other nested message fields here.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.WINGProviderChainConfig
{
	/// <summary> This is the Java binding file for the XDML message
	/// "Aggregator".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Aggregator : com.obrotro.xml.rt.XmlMessage
	{

		public System.String factory;

		public Parameter[] Parameter;

		public System.String[] TransformerChainRef;

		private static System.String[] XmlTag = new System.String[]{"factory", "Parameter", "TransformerChainRef"};

		private static int[] XmlType = new int[]{2, 1, 2};

		/// <summary>
		/// Positions 1 and 2 carry code 3, which in this file goes with the two array fields that
		/// setField appends to. Position 0, the plain string, carries code 2.
		/// </summary>
		private static int[] FieldType = new int[]{2, 3, 3};

		public Aggregator():base()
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
			if (StringImpl.equals("factory", fieldName))
			{
				this.factory = ((System.String) value);
				return true;
			}
			else if (StringImpl.equals("Parameter", fieldName))
			{
				// Each append copies the whole array. For example, after calls with p1, p2 and p3
				// the field holds [p1, p2, p3], and the third call copied two elements into a new
				// array of length 3. A null value is appended as a null element.
				if (this.Parameter == null)
				{
					Parameter[] _value = new Parameter[1];
					_value[0] = ((Parameter) value);
					this.Parameter = _value;
				}
				else
				{
					int len = this.Parameter.Length;
					Parameter[] newArray = new Parameter[len + 1];
                    // Earlier elements are copied before the new one is placed at index len, so
                    // the existing order is kept. If the cast below throws, the field still points
                    // at the old array.
                    java.lang.System.arraycopy(this.Parameter, 0, (Array)newArray, 0, len);
					newArray[len] = ((Parameter) value);
					this.Parameter = newArray;
				}
				return true;
			}
			else if (StringImpl.equals("TransformerChainRef", fieldName))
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
			if (StringImpl.equals("factory", fieldName))
			{
				return factory;
			}
			else if (StringImpl.equals("Parameter", fieldName))
			{
				// Returns the stored array itself, which is null if no Parameter was ever set.
				// Changes a caller makes to its elements are seen by this message.
				return this.Parameter;
			}
			else if (StringImpl.equals("TransformerChainRef", fieldName))
			{
				return TransformerChainRef;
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
