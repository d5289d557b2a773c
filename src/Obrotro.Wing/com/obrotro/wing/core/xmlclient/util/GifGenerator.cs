using System;
using java.io;

namespace com.obrotro.wing.core.xmlclient.util {
	
	/// <summary>
	/// GifGenerator creates GIF image files (GIF89a version).
	/// </summary>
	public partial class GifGenerator : DataOutputStream {
	
		public static readonly sbyte[] HEADER = new sbyte[] { (sbyte) 'G', (sbyte) 'I', (sbyte) 'F', (sbyte) '8', (sbyte) '9', (sbyte) 'a' };	// not externalized - signature bytes
	
		private const int GIF_TRAILER = 59;
		private const int TERMINATION_BLOCK_VALUE = 0;
		private const int GLOBAL_COLOR_TABLE_BIT = 128;
		private const int GLOBAL_COLOR_TABLE_SORTED_BIT = 8;
		private const int THREE_BIT_MASK = 7;
		private const int COLOR_RESOLUTION_OFFSET = 4;
		
		private int colorResolution;
		private int globalColorTableSize;
		private int backgroundColor = 0;
		private int pixelAspect = 0;
		private int[] globalColorTable;
		private const int EXTENSION_CODE = 33;
		private const int GRAPHIC_CONTROL_LABEL = 249;
		private const int GRAPHIC_CONTROL_BLOCK_SIZE = 4;
		private const int GRAPHIC_CONTROL_TRANSPARENCY = 1;
		private const int IMAGE_SEPARATOR = 44;
		private const int LOCAL_COLORS_BIT = 128;
		private const int INTERLACE_BIT = 64;
		private const int COLORS_SORTED_BIT = 32;
		/// <summary>
		/// Holds one data sub-block: byte 0 is the length and bytes 1 to 255 are data.
		/// </summary>
		private sbyte[] buffer = new sbyte[256];
		
		public GifGenerator(OutputStream os) 
		: base(os) {
		}
		
		/// <summary>
		/// This writes the array of bytes to the outpustream, one byte at a time as specified by the
		/// write(sbyte[]) method of DataOutputStream.
		/// 
		/// @param data an array of sbytes to write
		///
		/// @throws IOException if an error occurs. 
		/// </summary>
		public sealed override void write(sbyte[] data) {
			write(data, 0, data.Length);
		}
		
		/// <summary>
		/// Writes the graphic control extension (introducer 0x21, label 0xF9) with the transparency
		/// flag set, zero delay and the given index. It must come before the image it applies to.
		/// </summary>
		private void writeGraphicControlExtension(int transparentPixel) {
			writeByte(EXTENSION_CODE);	// Extension introducer
			writeByte(GRAPHIC_CONTROL_LABEL);	// Graphic control label
			writeByte(GRAPHIC_CONTROL_BLOCK_SIZE);	// Byte size
			writeByte(GRAPHIC_CONTROL_TRANSPARENCY);	// Packed representation
			writeGifShort(0);	// Delay time
			writeByte((sbyte) transparentPixel);	// Transparent color index
			writeByte(TERMINATION_BLOCK_VALUE);	// Block terminator
		}
		
		/// <summary>
		/// Packs a code of bitsToWrite bits LSB-first into the sub-block buffer. position[0] is the
		/// byte index and position[1] the bit offset within it, and both are updated for the next
		/// call. Example: a 3-bit code at bit offset 6 puts 2 bits in the current byte and 1 bit in
		/// the next.
		/// </summary>
		private void writeImageData(int code, int bitsToWrite, int[] position) 
		{
			int bufferByteNumber = position[0];
			int localBitPosition = position[1];
			// At a nonzero bit offset, the partly filled byte is reloaded so that earlier bits are
			// kept.
			int datum = (localBitPosition == 0) ? (int)0 : (int)(buffer[bufferByteNumber] & 0xff);
			do {
				int availableBits = 8 - localBitPosition;
				int bitDifference = bitsToWrite - availableBits;
				if (bitDifference >= 0) {
					datum |= code << localBitPosition;
					code >>= availableBits;
					buffer[bufferByteNumber++] = (sbyte) (datum);
					datum = 0;
					localBitPosition = 0;
					bitsToWrite = bitDifference;
					// When the buffer is full, it is flushed as a 255-byte sub-block (length byte
					// -1 means 0xFF) and filling restarts at index 1.
					if (bufferByteNumber >= 256) {
						buffer[0] = (sbyte) -1;
						write(buffer);
						bufferByteNumber = 1;
					}
				} else {
					buffer[bufferByteNumber] = (sbyte) (datum | (code << localBitPosition));
					localBitPosition += bitsToWrite;
					bitsToWrite = 0;
				}
			} while (bitsToWrite > 0);
			position[0] = bufferByteNumber;
			position[1] = localBitPosition;
		}
		
		/// <summary>
		/// This method writes the supplied image out as a GIF file. The hotspot
		/// of the image is make a transparent color in the resulting image.
		/// Transparency is supported in the GIF 89a specification.
		///
		/// Width is the width of the image
		/// Image is the byte[] representation of the image,
		/// extracted from a BufferedImage
		/// transparentPixel is the pixel in the image that specifies transparency
		/// </summary>
		/// <param name="width">the width of the image</param>
		/// <param name="image">the byte[] representation of the image, extracted form a BufferedImage</param>
		/// <param name="transparentPixel">the pixel in the image that specifies transparency</param>
		public void writeGif(int width, sbyte[] image, int[] palette, int transparentPixel) {
			setPalette(palette);
			// If the transparent index does not fit the palette's bit range, one more bit of color
			// resolution is used. Example: a table size of 3 covers indices below 16, so index 20
			// raises the resolution to 4.
			colorResolution = (transparentPixel >= 1 << (globalColorTableSize + 1)) ? (int)globalColorTableSize + 1 : (int)globalColorTableSize;
			write(GifGenerator.HEADER);
			// Height is derived from the pixel count. A trailing partial row is dropped, and a
			// width of zero throws.
			int height = image.Length / width;
			writeScreenData(width, height);
			writeGraphicControlExtension(transparentPixel);
			writeImage(width, height, image);
		}
	}
}
