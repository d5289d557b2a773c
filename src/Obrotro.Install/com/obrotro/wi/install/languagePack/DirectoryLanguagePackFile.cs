/*
 * Holds one file of a directory-based language pack as its pack root plus a root-relative
 * location. getPath returns the location, while getAbsolutePath and getInputStream rebuild the
 * full on-disk path from both parts on each call.
 */
using System;

namespace com.obrotro.wi.install.languagePack
{	
	public class DirectoryLanguagePackFile:LanguagePackFile
	{
		
		private System.String langPackRoot = null;
		private System.String location = null;
		
		private DirectoryLanguagePackFile()
		{
		}
		
		public DirectoryLanguagePackFile(System.String langPackRoot, System.String location)
		{
			this.langPackRoot = langPackRoot;
			this.location = location;
		}
		
		/// <summary> Relative path within the language pack.</summary>
		public virtual System.String getPath()
		{
			return location;
		}

		/// <summary> Absolute path to this pack element.</summary>
		public virtual System.String getAbsolutePath()
		{
			// Example: root /packs/fr and location help/a.txt give /packs/fr/help/a.txt.
			java.io.File temp = new java.io.File(langPackRoot, location);
			return temp.getAbsolutePath();
		}

		/// <summary> Access a read-only stream for this pack element.</summary>
		public virtual java.io.InputStream getInputStream()
		{
			java.io.File tmpFile;
			try
			{
				System.String fileSep = java.io.File.separator;
				tmpFile = new java.io.File(langPackRoot + fileSep + location);
				return new java.io.FileInputStream(tmpFile);
			}
			catch (java.io.IOException e)
			{
				// IO failures, such as a missing file, surface as LanguagePackException with
				// IO_ERROR and the original message.
				LanguagePackException ex = new LanguagePackException(LanguagePackException.IO_ERROR, e.getMessage());
				throw ex;
			}
		}
	}
}
