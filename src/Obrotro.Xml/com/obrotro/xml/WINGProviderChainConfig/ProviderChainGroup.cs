/*
 * Groups a provider chain configuration: repeated TransformerChain and Source messages, plus at
 * most one Aggregator and one GlobalTransformers message. Generic XML code walks the parallel
 * XmlTag, XmlType and FieldType arrays and passes each child to setField(String, Object). The two
 * repeated fields grow by copying into an array one element longer, which keeps the order in which
 * children arrive. The two single fields are simply assigned, so a later element replaces an
 * earlier one. getObjectField returns the stored arrays and objects themselves.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.WINGProviderChainConfig
{
	/// <summary> This is the Java binding file for the XDML message
	/// "ProviderChainGroup".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ProviderChainGroup : com.obrotro.xml.rt.XmlMessage
	{

		public TransformerChain[] TransformerChain;

		public Source[] Source;

		public Aggregator Aggregator;

		public GlobalTransformers GlobalTransformers;

		private static System.String[] XmlTag = new System.String[]{"TransformerChain", "Source", "Aggregator", "GlobalTransformers"};

		private static int[] XmlType = new int[]{1, 1, 1, 1};

		/// <summary>
		/// Every field is a nested message (XmlType 1). TransformerChain and Source are repeated
		/// (FieldType 3), matching their array storage, so a generic reader and this
		/// setter agree about repetition.
		/// </summary>
		private static int[] FieldType = new int[]{3, 3, 1, 1};

		public ProviderChainGroup():base()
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
			if (StringImpl.equals("TransformerChain", fieldName))
			{
				// The first TransformerChain creates a one-element array. For example, three calls
				// leave an array of length 3 in call order, and the second and third calls each
				// copy the previous elements.
				if (this.TransformerChain == null)
				{
					TransformerChain[] _value = new TransformerChain[1];
					_value[0] = ((TransformerChain) value);
					this.TransformerChain = _value;
				}
				else
				{
					int len = this.TransformerChain.Length;
					TransformerChain[] newArray = new TransformerChain[len + 1];
                    java.lang.System.arraycopy(this.TransformerChain, 0, (Array)newArray, 0, len);
					newArray[len] = ((TransformerChain) value);
					this.TransformerChain = newArray;
				}
				return true;
			}
			else if (StringImpl.equals("Source", fieldName))
			{
				// This follows the same append rule as TransformerChain. The two arrays grow
				// independently, so their lengths need not match.
				if (this.Source == null)
				{
					Source[] _value = new Source[1];
					_value[0] = ((Source) value);
					this.Source = _value;
				}
				else
				{
					int len = this.Source.Length;
					Source[] newArray = new Source[len + 1];
					java.lang.System.arraycopy(this.Source, 0, (Array)newArray, 0, len);
					newArray[len] = ((Source) value);
					this.Source = newArray;
				}
				return true;
			}
			else if (StringImpl.equals("Aggregator", fieldName))
			{
				// This is a plain assignment: if two Aggregator elements are set, only the last
				// one remains, and no error is raised.
				this.Aggregator = ((Aggregator) value);
				return true;
			}
			else if (StringImpl.equals("GlobalTransformers", fieldName))
			{
				this.GlobalTransformers = ((GlobalTransformers) value);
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
			if (StringImpl.equals("TransformerChain", fieldName))
			{
				// Null until the first TransformerChain is set, so callers must handle null rather
				// than an empty array.
				return this.TransformerChain;
			}
			else if (StringImpl.equals("Source", fieldName))
			{
				return this.Source;
			}
			else if (StringImpl.equals("Aggregator", fieldName))
			{
				return this.Aggregator;
			}
			else if (StringImpl.equals("GlobalTransformers", fieldName))
			{
				return this.GlobalTransformers;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// base.MemberwiseClone makes a shallow copy, so the clone shares the same arrays and child
		/// messages. Appending through setField on either copy replaces only that copy's array
		/// reference.
		/// </summary>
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
