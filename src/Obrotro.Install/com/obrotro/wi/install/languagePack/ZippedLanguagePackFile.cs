using System;
using java.io;
using java.util.zip;
using java.util;
namespace com.obrotro.wi.install.languagePack
{	
	/// <summary>
	/// An entry inside a zip pack, kept as archive path plus entry name; the archive is reopened on
	/// every read.
	/// </summary>
	public class ZippedLanguagePackFile:LanguagePackFile
	{	
		private System.String langPackRoot = null;
		private System.String entryName = null;
		
		private ZippedLanguagePackFile()
		{
		}
		
		public ZippedLanguagePackFile(System.String langPackRoot, System.String entryName)
		{
			this.langPackRoot = langPackRoot;
			this.entryName = entryName;
		}
		
		/// <summary> Path within the language pack.</summary>
		public virtual System.String getPath()
		{
			return entryName;
		}

		/// <summary> Entries within zip files have no absolute path.  This override
		/// will throw an UnsupportedOperationException if it is invoked.
		/// </summary>
		/// <returns> None.
		/// </returns>
		public virtual System.String getAbsolutePath()
		{
		    throw new java.lang.UnsupportedOperationException();
		}

		/// <summary> The InputStream returned by this method will be a ByteArrayInputStream.
		/// When this method is invoked, the zip containing this entry will be opened
		/// and the entry will be located.  A new <code>ByteArrayOutputSream</code> will
		/// be opened, and all of the bytes from the zip file entry will be written to
		/// the ByteArrayOutputStream.  Finally, the zip will be closed, and a 
		/// <code>ByteArrayInputStream</code> based on the contents of the ByteArrayOutputSream
		/// will be returned.
		/// 
		/// This is done because allowing the InputStream to be returned directly from the
		/// underlying zip entry left it closed as soon as the zip was closed.
		/// </summary>
		public virtual java.io.InputStream getInputStream()
		{
			java.util.zip.ZipFile zip = null;
			java.io.InputStream inputStream = null;
			try
			{
				zip = new java.util.zip.ZipFile(langPackRoot);
				java.util.zip.ZipEntry entry = zip.getEntry(entryName);
				if (entry == null)
				{
					// Raised inside the try but not an IOException, so it passes through unchanged
					// while the finally block still closes the zip.
					throw new LanguagePackException(LanguagePackException.IO_ERROR, "Could not find file " + entryName + " within " + langPackRoot);
				}
				inputStream = zip.getInputStream(entry);
				java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
				// 32 KiB read chunk; the whole entry still ends up in memory, so very large
				// entries cost that much heap.
				int BUFFER_SIZE = 32 * 1024;
				sbyte[] bytes = new sbyte[BUFFER_SIZE];
				int numBytes;
				while ((numBytes = inputStream.read(bytes)) !=  - 1)
				{
					baos.write(bytes, 0, numBytes);
				}
				// The bytes are copied out before the finally block closes the archive, so the
				// returned stream stays readable afterwards.
				return new java.io.ByteArrayInputStream(baos.toByteArray());
			}
			catch (java.io.IOException e)
			{
				LanguagePackException ex = new LanguagePackException(LanguagePackException.IO_ERROR, e.getMessage());
				throw ex;
			}
			finally
			{
				if (inputStream != null)
				{
					try
					{
						inputStream.close();
					}
					catch (java.io.IOException e)
					{
					}
				}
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
		}
	}
}
