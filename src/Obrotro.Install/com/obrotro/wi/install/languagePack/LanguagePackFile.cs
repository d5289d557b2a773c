using System;
namespace com.obrotro.wi.install.languagePack
{
	using System.IO;

    /// <summary>*
    /// Represents a file that a LanguagePack sub-class may
    /// use to identify and copy a language pack file to
    /// a destination.
    /// </summary>
	public interface LanguagePackFile
	{
        /// <summary>*
        /// Return a string that locates this file within the media.
        /// The difference between this method and getAbsolutePath
        /// is that this method may return a relative path, depending
        /// on the implementation, whereas getAbsolutePath should
        /// return the canonical identifier for this resource.
        /// </summary>
		System.String getPath();

        /// <summary>*
        /// Return the Absolute path of this <code>LanguagePackFile</code>.
        /// </summary>
		System.String getAbsolutePath();

        /// <summary>*
        /// Gives access to the contents of this <code>LanguagePackFile</code>.
        /// </summary>
		java.io.InputStream getInputStream();
	}
}
