using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Resources;
using java.io;
using java.util;
using com.obrotro.wi.install.localization;
namespace com.obrotro.wi.install.languagePack
{	
	/// <summary>
	/// A pack backed by a plain folder; its files are found by walking the folder on first request
	/// and then cached.
	/// </summary>
	public class DirectoryLanguagePack : LanguagePack
	{
		private java.util.List packFiles = null;
		private DirectoryLanguagePack()
		{
			packFiles = null;
		}

		/// <summary>Creates a <code>DirectoryLanguagePack</code> given the parameters
		/// As part of instantiation, a <code>Locale</code> is constructed from the language parameter, and LanguagePackFile objects are constructed for each file within
		/// the root of this DirectoyLP.
		/// </summary>
		/// <param name="location">File in which the language pack is stored. If it is not a directory, an exeception will be thrown.
		/// </param>
		/// <param name="language">The IETF form string for the locale that this pack represents</param>
		/// <throws> NotALanguagePackException</throws>
		public DirectoryLanguagePack(java.io.File location, System.String language)
		{
			packFiles = null;
			bool validLP = false;
            this.location = location;
            this.language = language;
			try
			{
				// An unparsable folder name is reported as NotALanguagePackException, so the
				// manager can treat the folder as a container and search inside it.
				this.locale = ValidatedLocaleFactory.getLocale(language);
			}
			catch (InvalidLocaleSpecificationException e)
			{
				throw new NotALanguagePackException();
			}
			
			// check to see that it is a Directory pakc
			if (location.isDirectory())
			{
				// findLangID is only consulted for directories; any non-directory location fails
				// the check below.
				validLP = findLangID();
			}
			if (!validLP)
			{
				throw new NotALanguagePackException();
			}
		}

		/// <summary>Recurses through directory, adding all files to the collection.</summary>
		/// <returns> A collection of all of the files contained within this LanguagePack.</returns>
		public override java.util.List getFiles()
		{			
			// The file list is built once; files added to the folder later are not seen by this
			// instance.
			if (packFiles == null)
			{
				packFiles = this.getLanguagePackFiles(location.getAbsolutePath(), null);
			}
			return packFiles;
		}

		/// <summary>
		/// langPackRoot stays fixed through the recursion while location grows as a relative path;
		/// a null location means the root itself, so entries carry paths like "sub/a.txt" relative
		/// to the root.
		/// </summary>
		private java.util.List getLanguagePackFiles(System.String langPackRoot, System.String location)
		{
			java.io.File tmpFile;
			if (location == null)
			{
				tmpFile = new java.io.File(langPackRoot);
			}
			else
			{
				System.String fileSep = java.io.File.separator;
				tmpFile = new java.io.File(langPackRoot + fileSep + location);
			}			
			java.util.ArrayList files = new java.util.ArrayList();
			// list() returns null when the path cannot be read or is not a directory, which yields
			// an empty list here.
			System.String[] contents = tmpFile.list();
			if (contents != null)
			{
				for (int i = 0; i < contents.Length; i++)
				{
					System.String fileLoc;
					if (location == null)
					{
						fileLoc = contents[i];
					}
					else
					{
						System.String fileSep = java.io.File.separator;
						fileLoc = location + fileSep + contents[i];
					}
					System.String fileSep2 = java.io.File.separator;
					java.io.File tmpFile2 = new java.io.File(langPackRoot + fileSep2 + fileLoc);
					// Subdirectories contribute only their files; directories themselves never
					// appear in the result.
					if (tmpFile2.isDirectory())
					{												
						files.addAll(this.getLanguagePackFiles(langPackRoot, fileLoc));
					}
					else
					{
						files.add(new DirectoryLanguagePackFile(langPackRoot, fileLoc));
					}
				}
			}
			return files;
		}

		public override LanguagePackFile getFile(System.String path)
		{
			System.String fileSep = java.io.File.separator;
			java.io.File file = new java.io.File(location.getAbsolutePath() + fileSep + path);
			// A directory or missing path yields null rather than an exception, matching the base
			// contract.
			if (file.isFile())
			{
				return new DirectoryLanguagePackFile(location.getAbsolutePath(), path);
			}
			else
			{
				return null;
			}
		}

		public override java.io.File getRootDir()
		{
			return location;
		}
	}
}
