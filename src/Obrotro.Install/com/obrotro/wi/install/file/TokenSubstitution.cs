/*
 * Replaces every ordinal occurrence of a fixed tag in the input with a replacement string,
 * scanning left to right without overlaps.
 */
namespace com.obrotro.wi.install.file
{
	using System;
	using System.Text;
	/// <summary> Perform string substitution on files.
	/// </summary>
	public class TokenSubstitution:FileCustomization
	{
		private System.String tag;
		private System.String replacement;
		
		public TokenSubstitution(System.String tag, System.String replacement)
		{
			this.tag = tag;
			this.replacement = replacement;
		}
		
		public virtual System.String performCustomization(System.String inLine)
		{
            System.Text.StringBuilder output = new System.Text.StringBuilder();
			int lastIndex = 0;
			int nextIndex = 0;
			do
			{
				nextIndex = inLine.IndexOf(tag, lastIndex, System.StringComparison.Ordinal);
				
				if (nextIndex == - 1)
				{
					output.Append(inLine.Substring(lastIndex));
				}
				else
				{
					output.Append(inLine.Substring(lastIndex, (nextIndex) - (lastIndex)));
					output.Append(replacement);
					// The search resumes after the matched tag in the input, so replacement text
					// is never rescanned; for tag "[A]" and replacement "x", "[A]b[A]" becomes
					// "xbx".
					lastIndex = nextIndex + tag.Length;
				}
			}
			while (nextIndex != - 1 && lastIndex < inLine.Length);
			
			return output.ToString();
		}
		
		public override System.String ToString()
		{
			return tag + " => " + replacement;
		}
    }
}
