/*
 * Wraps a stream in a 16384-byte buffer and hands out one byte at a time as 0 to 255, or -1 at end
 * of stream; close releases the wrapped stream and buffer, and later close calls return at once.
 */
using com.obrotro.wing;
using com.obrotro.wing.util;

using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.config.client;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wi.util.path;

namespace com.obrotro.wi.localization {
	/// <summary> 
	/// Simple proof-of-concept of a more performant buffered inputstream;
	/// could extend from inputstream but choose not to
	/// </summary>
	public class FastBufferedInputStream {
		private java.io.InputStream _in;
		private const int BUF_SIZE = 16384;
		private sbyte[] buf;
		private int ptr;
		private int count;
	    
		public FastBufferedInputStream(java.io.InputStream _in) {
			this._in = _in;
			this.buf = new sbyte[BUF_SIZE];
			this.ptr = 0;
			this.count = 0;
		}

		public virtual int read() {
			if (ptr >= count) {
				// Refills only once every buffered byte is used; a read yielding fewer than one
				// byte counts as end of stream.
				if ((count = _in.read(buf)) < 1) {
					return -1;
				}
				ptr = 0;
			}
			// The 0xFF mask turns a signed byte such as -1 into 255, so only end of stream returns
			// -1.
			return buf[ptr++] & 0xFF;
		}

		public virtual void  close() {
			if (_in == null) {
				return ;
			}
			_in.close();
			_in = null;
			buf = null;
		}
	}
}
