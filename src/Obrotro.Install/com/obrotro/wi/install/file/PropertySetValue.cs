/*
 * Replaces the value on every line that begins exactly with the property name followed by '=',
 * leaving other lines unchanged and keeping '\r\n' or '\n' line endings. For property "Port" and
 * newValue "8080", "Port=80\r\nHost=a" becomes "Port=8080\r\nHost=a", while "Port = 80" is left
 * alone because matching is ordinal with no trimming.
 */
namespace com.obrotro.wi.install.file
{
	using System;
	/// <summary> Performs quick replacements of java properties.
	/// </summary>
	public class PropertySetValue:FileCustomization
	{
		
		private System.String property;
		private System.String newValue;
		
		public PropertySetValue(System.String property, System.String newValue)
		{
			this.property = property;
			this.newValue = newValue;
		}
		
	
			public virtual System.String performCustomization(System.String inLine)
			{
				System.Text.StringBuilder output = new System.Text.StringBuilder();
				
				System.String propertyStartString = property + '=';
				
				int startOfLine = 0;
				
				do
				{
					int firstReturn = getIndexOrEOS(inLine, '\r', startOfLine);
					int firstNewline = getIndexOrEOS(inLine, '\n', startOfLine);
					int endOfLine = System.Math.Min(firstReturn, firstNewline);
					
					if (inLine.Substring(startOfLine, (endOfLine) - (startOfLine)).StartsWith(propertyStartString, System.StringComparison.Ordinal))
					{
						output.Append(propertyStartString);
						output.Append(newValue);
						// A line ends at whichever of '\r' or '\n' comes first; when '\r' comes
						// before '\n', the text from '\r' up to '\n' is copied after the new value
						// so the carriage return is kept.
						if (firstReturn < firstNewline)
						{
							output.Append(inLine.Substring(firstReturn, (firstNewline) - (firstReturn)));
						}
					}
					else
					{
						// Not a match
						output.Append(inLine.Substring(startOfLine, (firstNewline) - (startOfLine)));
					}
					
					if (firstNewline < inLine.Length)
					{
						output.Append('\n');
					}
					
					// next line
					startOfLine = firstNewline + 1;
				}
				while(startOfLine < inLine.Length);
				
				return output.ToString();
			}
			
			
			public virtual int getIndexOrEOS(System.String str, char chr, int offset)
			{
				int nextIndex = (offset > str.Length) ? - 1 : str.IndexOf(chr, System.Math.Max(offset, 0));
				if (nextIndex == - 1)
				{
					return str.Length;
				}
				else
				{
					return nextIndex;
				}
			}
	}
}
