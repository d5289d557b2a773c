/*
 * Represents a single named parameter: a name string and its value string, exchanged with generic
 * XML code by tag name. The value is stored in the member Value but addressed by the tag
 * "Parameter", the same text as the message's own name. Code that builds or reads this message
 * must therefore use "Parameter" and not "Value".
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.WINGProviderChainConfig
{
	/// <summary> This is the Java binding file for the XDML message
	/// "Parameter".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Parameter : com.obrotro.xml.rt.XmlMessage
	{

		public System.String name;

		public System.String Value;

		/// <summary>
		/// Index 1 is the tag for Value. It equals the class name, and the setter and getter both
		/// test against this same literal.
		/// </summary>
		private static System.String[] XmlTag = new System.String[]{"name", "Parameter"};

		private static int[] XmlType = new int[]{2, 2};

		private static int[] FieldType = new int[]{2, 2};

		public Parameter():base()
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
		
		/// <summary>
		/// Returns true only for "name" and "Parameter"; "Value" returns false. A second call with
		/// the same tag overwrites the earlier string.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("name", fieldName))
			{
				this.name = ((System.String) value);
				return true;
			}
			else if (StringImpl.equals("Parameter", fieldName))
			{
				this.Value = ((System.String) value);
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
			if (StringImpl.equals("name", fieldName))
			{
				return (System.String) name;
			}
			else if (StringImpl.equals("Parameter", fieldName))
			{
				return (System.String) Value;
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
