using System;
using com.obrotro.wi.util;
using java.util;
using java.io;
namespace com.obrotro.wi.install.languagePack
{	
	public abstract partial class LanguagePack
	{
        public java.util.Locale locale;
        public java.io.File location;
        public System.String language;
        public System.String langDesc;
		/// <summary>
		/// Static, so one release version is shared by every pack in the process.
		/// </summary>
		private static com.obrotro.wi.util.VersionNumber releaseVersion;
        /// <summary> Return a collection of <code>LanguagePackFile</code> objects representing
		/// all the files within this language pack.
		/// </summary>
		/// <returns> Collection of all files.
		/// </returns>
		public abstract java.util.List getFiles();
				
		public static void  setReleaseVersion(com.obrotro.wi.util.VersionNumber v)
		{
			releaseVersion = v;
		}
		
		public static com.obrotro.wi.util.VersionNumber getReleaseVersion()
		{
			return releaseVersion;
		}
		
		public virtual System.String getLanguage()
		{
			return language;
		}
		
		public virtual System.String getLangDesc()
		{
			return langDesc;
		}
		
		public virtual java.util.Locale getLocale()
		{
			return locale;
		}
		
		
		/// <summary> Get the handle to an entry within this language pack, given the relative path
		/// of that entry.
		/// </summary>
		/// <param name="path">The relative path of the desired entry in the language pack.
		/// </param>
		/// <returns> The handle to the entry.  Should return null if handle is not found.
		/// </returns>
		public abstract LanguagePackFile getFile(System.String path);

		/// <summary> Get the root of the language pack, as a directory.
		/// Implementations that do not support this should throw
		/// a <code>UnsupportedOperationException</code>.
		/// </summary>
		/// <returns> A File object pointing to the language pack's root directory.
		/// </returns>
		/// <throws>  UnsupportedOperationException </throws>
		public abstract java.io.File getRootDir();
	}
}
