/*
 * Loads token substitutions from a definition file of name=value lines and applies them in file
 * order to the text given to performCustomization. Each name becomes a bracketed tag, so the line
 * "SiteName=Default" replaces every "[SiteName]" with "Default".
 */
namespace com.obrotro.wi.install.file
{
	using System;
	using com.obrotro.wi.util;
	
	/// <summary> Perform predefined string substitutions, as defined
	/// in a substitution file.  The files are typically found as
	/// .siteParamDef files.
	/// </summary>
	public class PredefinedSubstitution:FileCustomization
	{
		
        public java.util.List custs;

        /// <exception cref="java.io.IOException">
        /// </exception>
        public PredefinedSubstitution(java.io.File substDefFile, System.String encoding)
            : this(new java.io.FileInputStream(substDefFile), encoding)
		{

		}
		
		/// <exception cref="java.io.IOException">
		/// </exception>
		public PredefinedSubstitution(java.io.InputStream substDefIs, System.String encoding)
		{
			
			
			custs = new java.util.ArrayList();
			java.io.BufferedReader reader = null;

            try
            {
                java.io.InputStreamReader streamReader = StreamRWFactory.getInputStreamReader(substDefIs, encoding);
                reader = new java.io.BufferedReader(streamReader);
                while (reader.ready())
                {
                    System.String inLine = reader.readLine();
                    int split = inLine.IndexOf("=");
                    // Requires split > 0, so lines without '=' or starting with '=' are dropped.
                    // Nothing is trimmed and '#' does not mark a comment, so spaces and any
                    // leading '#' become part of the tag.
                    if (split > 0)
                    {
                        TokenSubstitution token = new TokenSubstitution("[" + inLine.Substring(0, split) + "]", inLine.Substring(split + 1));
                        custs.add(token);
                    }
                }
			}
			finally
			{
                if (reader != null)
                {
                    try
                    {
                        reader.close();
                    }
                    catch (java.io.IOException)
                    {
                    }
                }
			}
		}
		
		public virtual System.String performCustomization(System.String inLine)
		{
			System.String output = inLine;
			java.util.Iterator it = custs.iterator();
			while (it.hasNext())
			{
				FileCustomization currentCust = (FileCustomization) it.next();
				// Each substitution sees the previous one's output, so a replacement that contains
				// another bracketed tag is expanded only if that tag comes later in the file.
				output = currentCust.performCustomization(output);
			}
			return output;
		}
	}
}
