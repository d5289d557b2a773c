/*
 * Null-tolerant helpers for opening and closing files and streams, plus one method that reads a
 * whole stream into a string as UTF-8. The open methods return a buffered stream or reader. They
 * return null when the name or file is null, when the file does not exist or when opening fails,
 * so callers must check for null. The close overloads swallow IOException, which lets them run
 * inside finally blocks without hiding an earlier exception.
 */
using System;
using java.io;

namespace com.obrotro.wi.util
{
	public class IOUtilities
	{

		private const int BUFFER_SIZE = 8192;

		public static void  close(InputStream stream)
		{
			// Null is accepted so callers can pass whatever they got back from the open methods.
			if (stream != null)
			{
				try
				{
					stream.close();
				}
				catch (IOException e)
				{
				}
			}
		}

		public static void  close(Reader reader)
		{
			if (reader != null)
			{
				try
				{
					reader.close();
				}
				catch (IOException e)
				{
				}
			}
		}

		public static InputStream fileInputStream(String fileName)
		{
			if (fileName == null)
			{
				return null;
			}
			else
			{
				return fileInputStream(new File(fileName));
			}
		}

		public static InputStream fileInputStream(File file)
		{
			InputStream stream = null;
			try
			{
				// A missing file yields null rather than an exception.
				if (file != null && file.exists())
				{
					stream = new BufferedInputStream(new FileInputStream(file));
				}
			}
			catch (IOException ioe)
			{
				close(stream);
				stream = null;
			}

			return stream;
		}

		public static Reader fileReader(String fileName)
		{
			if (fileName == null)
			{
				return null;
			}
			else
			{
				return fileReader(new File(fileName));
			}
		}

		public static Reader fileReader(File file)
		{
			Reader reader = null;
			try
			{
				if (file != null && file.exists())
				{
					reader = new BufferedReader(new FileReader(file));
				}
			}
			catch (IOException ioe)
			{
				close(reader);
				reader = null;
			}

			return reader;
		}

		/// <exception cref="IOException">when reading from the streams fails</exception>
		public static String readUTF8InputStreamToString(InputStream stream)
		{
			if (stream == null)
			{
				throw new java.lang.IllegalArgumentException("Stream can't be null");
			}
			String outValue = null;
			BufferedReader reader = null;

			try
			{
				reader = new BufferedReader(new InputStreamReader(stream, "UTF8"));
				java.lang.StringBuffer valueBuffer = new java.lang.StringBuffer();
				char[] streamInBuffer = new char[BUFFER_SIZE];
				int readSize;

				// Reads in chunks of up to BUFFER_SIZE chars until read returns -1 at end of
				// stream; IOException from read propagates to the caller.
				while ((readSize = reader.read(streamInBuffer, 0, BUFFER_SIZE)) != - 1)
				{
					valueBuffer.append(streamInBuffer, 0, readSize);
				}

				outValue = valueBuffer.ToString();
			}
			finally
			{
				// Closing the reader also closes the wrapped stream; the else branch closes the
				// raw stream when building the reader threw first.
				if (reader != null)
				{
					close(reader);
				}
				else if (stream != null)
				{
					close(stream);
				}
			}
			return outValue;
		}
	}
}
