using java.io;

namespace com.obrotro.wi.util
{
	public class UTF8OutputStreamWriter : OutputStreamWriter
	{

		/// <exception cref="UnsupportedEncodingException">if encoding of the stream is not supported
		/// </exception>
		/// <exception cref="IOException">IO Error</exception>
		public UTF8OutputStreamWriter(OutputStream @out) : base(@out, "UTF8")
		{
			// Written straight to the underlying stream in the constructor, so the BOM precedes
			// any text written through the writer.
			@out.write(UTF8Constants.UTF8BOM);
		}
	}
}
