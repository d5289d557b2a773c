/*
 * Picks a reader or writer for a stream by charset name. When the name is exactly "UTF8", it
 * returns the UTF-8 subclasses, which skip a leading byte order mark on input and write one on
 * output. Any other name gets a plain InputStreamReader or OutputStreamWriter for that charset.
 */
using System;
using java.io;

namespace com.obrotro.wi.util
{
	/// <summary> Factory to create Input/Output stream reader-writers.</summary>
	/// <seealso cref="InputStreamReader">
	/// </seealso>
	/// <seealso cref="StreamRWFactory">
	/// </seealso>
	/// <seealso cref="UTF8InputStreamReader">
	/// </seealso>
	/// <seealso cref="UTF8OutputStreamWriter">
	/// </seealso>
	public class StreamRWFactory
	{


		public static InputStreamReader getInputStreamReader(InputStream @in)
		{

			return getInputStreamReader(@in, null);
		}

		public static InputStreamReader getInputStreamReader(InputStream @in, String charsetName)
		{

			// A null charset falls back to the file.encoding system property, so the platform
			// default decides whether the BOM handling applies.
			if (charsetName == null)
			{
				charsetName = java.lang.System.getProperty("file.encoding");
			}
			return isUTF8(charsetName) ? 
				(InputStreamReader) (new UTF8InputStreamReader(@in)) : 
				(InputStreamReader) (new InputStreamReader(@in, charsetName));
		}

		public static OutputStreamWriter getOutputStreamWriter(OutputStream @out)
		{

			return getOutputStreamWriter(@out, null);
		}

		public static OutputStreamWriter getOutputStreamWriter(OutputStream @out, String charsetName)
		{

			if (charsetName == null)
			{
				charsetName = java.lang.System.getProperty("file.encoding");
			}
			return isUTF8(charsetName) ? 
				(OutputStreamWriter) (new UTF8OutputStreamWriter(@out)) : 
				(OutputStreamWriter) (new OutputStreamWriter(@out, charsetName));
		}

		private static bool isUTF8(String charsetName)
		{
			// Ordinal, case-sensitive match: "UTF-8" or "utf8" do not count and take the plain
			// reader or writer path.
			return String.Equals(charsetName, "UTF8");
		}

		private StreamRWFactory()
		{
		}
	}
}
