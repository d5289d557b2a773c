/*
 * Parses a delimited string of integers into a version number and orders versions component by
 * component. Missing trailing components count as zero in compareTo, so "1.2" and "1.2.0" compare
 * as equal. ToString returns the input string when every token was parsed. Otherwise it rebuilds
 * the text from the components and the delimiter.
 */
using System;
using java.util;

namespace com.obrotro.wi.util
{
	public class VersionNumber : java.lang.Comparable
	{
		public const char DEFAULT_DELIMITER = '.';

		private readonly int[] components;

		private readonly String delimiterStr;

		private readonly String orignalStr;


        public VersionNumber(String version, char delimiter)
            : this(version, -1, delimiter)
		{
		}

        public VersionNumber(String version, int count)
            : this(version, count, '.')
		{
		}

        public VersionNumber(String version, int count, char delimiter)
		{
			delimiterStr = System.Convert.ToString(delimiter);
			StringTokenizer st = new StringTokenizer(version, delimiterStr);
			int tokenCount = st.countTokens();
			// A count of -1, or one above the token count, keeps every token; for example "1.2.3"
			// with count 2 gives components 1 and 2.
			int enCount = (count == - 1 || tokenCount < count) ? tokenCount : count;
			components = new int[enCount];
			for (int i = 0; i < enCount; i++)
			{
				// parseInt throws NumberFormatException on a non-numeric token; StringTokenizer
				// skips repeated delimiters, so no token is empty.
				components[i] = java.lang.Integer.parseInt(st.nextToken());
			}
			// The input text is kept only when no token was dropped; the truncated example above
			// prints as the rebuilt "1.2".
			if (tokenCount == enCount)
			{
				orignalStr = version;
			}
			else
			{
				orignalStr = null;
			}
		}
        public VersionNumber(String version) : this(version, -1, '.')
        {

        }
		public VersionNumber(int[] components):this(components, '.')
		{
			
		}

		public VersionNumber(int[] components, char delimiter)
		{
			this.components = components;
			delimiterStr = System.Convert.ToString(delimiter);
			orignalStr = null;
		}

		/// <exception cref="IndexOutOfRangeException">
		/// </exception>
		public virtual int getComponent(int index)
		{
			return components[index];
		}

		public virtual int getComponentCount()
		{
			return components.Length;
		}

		/// <exception cref="java.lang.ClassCastException">
		/// </exception>
		public virtual int compareTo(Object o)
		{
			if (o is VersionNumber)
			{
				VersionNumber other = (VersionNumber) o;
				int maxLength = (other.components.Length <= components.Length)?components.Length:other.components.Length;
				for (int i = 0; i < maxLength; i++)
				{
					int thisint = (i >= components.Length)?0:components[i];
					int otherint = (i >= other.components.Length)?0:other.components[i];
					if (thisint < otherint)
						return - 1;
					else if (thisint > otherint)
						return 1;
				}
				return 0;
			}
			else
			{
				throw new java.lang.ClassCastException();
			}
		}

		public override int GetHashCode()
		{
			int value = 0;
			for (int i = 0; i < components.Length; i++)
			{
				// Each component is shifted left by its index before the XOR, so 1.2 gives 1^4=5
				// and 2.1 gives 2^2=0.
				value = value ^ (components[i] << i);
			}
			return value;
		}

		public override String ToString()
		{
			if (orignalStr != null)
			{
				return orignalStr;
			}
			java.lang.StringBuffer ret = new java.lang.StringBuffer();
			for (int i = 0; i < components.Length; i++)
			{
				ret.append(components[i]);
				if (i < components.Length - 1)
				{
					ret.append(delimiterStr);
				}
			}
			return ret.ToString();
		}
	}
}
