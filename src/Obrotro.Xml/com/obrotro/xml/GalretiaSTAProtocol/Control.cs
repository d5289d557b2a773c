/*
 * Carries a single boolean flag and exposes it by name for generic marshalling. Only the boolean
 * accessors recognise a field; every int, array or object accessor rejects all names.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class Control : com.obrotro.xml.rt.XmlMessage
	{
		public bool Refreshable;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public Control()
		{
		}

		
		public System.String[] getXmlTag()
		{
			return XmlTag;
		}

		
		public  int[] getXmlType()
		{
			return XmlType;
		}

		
		public int[] getFieldType()
		{
			return FieldType;
		}
		
		/// <summary>
		/// Only the exact, case-sensitive name "Refreshable" is accepted. Any other name, including
		/// null, leaves the flag unchanged and returns false.
		/// </summary>
		public bool setField(System.String fieldName, bool value)
		{
			if ("Refreshable".Equals(fieldName))
			{
				this.Refreshable = value;
				return true;
			}
			
			return false;
		}
		
		public bool setField(System.String fieldName, int value)
		{
			return false;
		}
		
		public bool setField(System.String fieldName, System.Object value)
		{
			return false;
		}
		
		/// <summary>
		/// Reads back the flag set above; a flag that was never set reads as false, the default for
		/// bool.
		/// </summary>
		public bool getBooleanField(System.String fieldName)
		{
			if ("Refreshable".Equals(fieldName))
			{
				return this.Refreshable;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		public int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public System.Object getObjectField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
	}
}
