using System;
using com.obrotro.wi.util;
using com.obrotro.wi.install.logging;
using java.util.zip;
using java.util;
using java.io;
using com.obrotro.wi.install.localization;
namespace com.obrotro.wi.install.languagePack
{	
	/// <summary>
	/// A pack stored as a single zip archive; its entries are read on demand and never cached.
	/// </summary>
	public class ZippedLanguagePack : LanguagePack
	{
		/// <summary> Extension which zip files are expected to use.</summary>
		public const System.String ZIP_EXTENSION = ".zip";
		private ZippedLanguagePack()
		{
		}
		
		/// <summary>Create a <code>ZippedLanguagePack</code> given the file in which it is stored, as well as the locale
		/// that it represents.  A Locale object will be created from the IETF form, as well as LanguagePackFiles for
		/// all files within the ZIP archive.
		/// </summary>
		/// <param name="location">The handle to the zip file to be represented.
		/// </param>
		/// <param name="language">The IETF form language string for the locale that this pack represents.
		/// </param>
		/// <throws>  NotALanguagePackException </throws>
		public ZippedLanguagePack(java.io.File location, System.String language)
		{
            this.location = location;
            this.language = language;
			try
			{
				this.locale = ValidatedLocaleFactory.getLocale(language);
			}
			catch (InvalidLocaleSpecificationException e)
			{
				throw new NotALanguagePackException();
			}
			// check to see that it is a zip pack
		    if (location == null 
				|| ! (location.exists() && location.isFile()) 
				|| ! location.getAbsolutePath().ToLower().EndsWith(ZIP_EXTENSION, StringComparison.Ordinal) 
				||   location.length() < 1
				|| ! findLangID())
			{
				throw new NotALanguagePackException();
			}
		}

		/// <summary>Enumerate the entries within the zip archive.
		/// </summary>
		/// <returns> List of LanguagePackFiles.
		/// </returns>
		public override java.util.List getFiles()
		{
			java.util.List files = new java.util.ArrayList();
			java.util.zip.ZipFile zip = null;
			try
			{
				zip = new java.util.zip.ZipFile(location);
				java.util.Enumeration entries = zip.entries();
				while (entries.hasMoreElements())
				{
					java.util.zip.ZipEntry entry = (java.util.zip.ZipEntry) entries.nextElement();
					files.add(new ZippedLanguagePackFile(location.getAbsolutePath(), entry.getName()));
				}
			}
			catch (java.io.IOException e)
			{
				// A corrupt or unreadable archive yields an empty or partial list rather than an
				// error.
				Logger.getLogger().log(this, "Could not compile entry list for zip file " + location.getAbsolutePath() + "; continuing", MessageSeverity.INFO);
			}
			finally
			{
				if (zip != null)
				{
					try
					{
						zip.close();
					}
					catch (java.io.IOException e)
					{
					}
				}
			}

			return files;
		}
		
		public override LanguagePackFile getFile(System.String path)
		{
			// No check is made that the entry exists; a missing entry only fails when its stream
			// is opened.
			return new ZippedLanguagePackFile(location.getAbsolutePath(), path);
		}

		public override java.io.File getRootDir()
		{
			// An archive has no directory to return, as the base contract allows.
			throw new java.lang.UnsupportedOperationException();
		}
	}
}
