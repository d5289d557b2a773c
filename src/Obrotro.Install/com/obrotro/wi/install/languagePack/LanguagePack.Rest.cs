using System;
namespace com.obrotro.wi.install.languagePack
{
	public abstract partial class LanguagePack
	{
		/// <summary> Relative path of the marker file that names a pack's language, e.g.
		/// "languages/de.lang"; its first line is the language's description.
		/// </summary>
		public const System.String LANGUAGE_MARKER_DIR = "languages";
		public const System.String LANGUAGE_MARKER_EXTENSION = ".lang";

		/// <summary> Checks that this pack holds the marker file for its language, and takes the
		/// language description from it (the language name itself when the file is empty).
		/// </summary>
		/// <returns> true if the marker file is there, false otherwise.
		/// </returns>
		public virtual bool findLangID()
		{
			LanguagePackFile marker = getFile(LANGUAGE_MARKER_DIR + java.io.File.separator + language + LANGUAGE_MARKER_EXTENSION);
			if (marker == null)
			{
				return false;
			}
			java.io.BufferedReader reader = null;
			try
			{
				reader = new java.io.BufferedReader(com.obrotro.wi.util.StreamRWFactory.getInputStreamReader(marker.getInputStream(), "UTF8"));
				System.String firstLine = reader.readLine();
				langDesc = (firstLine == null || firstLine.Trim().Length == 0) ? language : firstLine.Trim();
				return true;
			}
			catch (LanguagePackException e)
			{
				return false;
			}
			catch (java.io.IOException e)
			{
				return false;
			}
			finally
			{
				if (reader != null)
				{
					try
					{
						reader.close();
					}
					catch (java.io.IOException e)
					{
					}
				}
			}
		}
	}
}
