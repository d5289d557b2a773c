namespace com.obrotro.wing
{
	/// <summary>
	/// A published resource's icon as the farm sent it: raw image data of a size (in pixels, the
	/// icon is square) and a colour depth (bits per pixel).
	/// </summary>
	public abstract class Icon
	{
		private sbyte[] rawBytes;
		private int size;
		private int colorDepth;

		protected Icon(sbyte[] rawBytes, int size, int colorDepth)
		{
			this.rawBytes = rawBytes;
			this.size = size;
			this.colorDepth = colorDepth;
		}

		public virtual sbyte[] getRawBytes()
		{
			return rawBytes;
		}

		public virtual int getSize()
		{
			return size;
		}

		public virtual int getColorDepth()
		{
			return colorDepth;
		}

		/// <summary>
		/// The type of the image the icon is shown as in a browser.
		/// </summary>
		public abstract string getImageMimeType();
	}
}
