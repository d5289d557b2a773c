/*
 * Reads a stream as UTF-8 after skipping a leading UTF-8 byte order mark when one is present.
 * stripBOM runs before the base constructor, so the decoder never sees those bytes.
 */
using java.io;
namespace com.obrotro.wi.util
{
	public class UTF8InputStreamReader : InputStreamReader
	{

        /// <exception cref="UnsupportedEncodingException">if encoding of the stream is not supported
        /// </exception>
        /// <exception cref="IOException">IO Error</exception>
        public UTF8InputStreamReader(InputStream @in)
            : base(stripBOM(@in), "UTF8")
        {
        }

        /// <exception cref="IOException">IO Error</exception>
        private static InputStream stripBOM(InputStream @in)
        {

            // Rewinding needs mark and reset, so a stream without mark support is wrapped in a
            // buffered stream first.
            InputStream strippedStream = !@in.markSupported() ? new BufferedInputStream(@in) : @in;
            strippedStream.mark(UTF8Constants.UTF8BOM.Length);
            bool BOMpresent = true;
            for (int bomCounter = 0; bomCounter < UTF8Constants.UTF8BOM.Length; bomCounter++)
            {
                int tstVal = strippedStream.read();
                // read returns 0..255, so the value is cast to sbyte to match the signed array;
                // end of stream means no mark.
                if (tstVal == -1 || (sbyte)tstVal != UTF8Constants.UTF8BOM[bomCounter])
                {
                    BOMpresent = false;
                    break;
                }
            }

            if (!BOMpresent)
            {
                // On a mismatch the stream rewinds, so the bytes already read are delivered to the
                // decoder again.
                strippedStream.reset();
            }
            return strippedStream;
        }
    }
}
