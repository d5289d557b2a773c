namespace com.obrotro.wing.types
{
	/// <summary>
	/// Describes one of a resource's icons: its size in pixels, bits per pixel and image format.
	/// </summary>
	public class IconType
	{
		private int size;
		private int bpp;
		private string format;

		public IconType(int size, int bpp, string format)
		{
			this.size = size;
			this.bpp = bpp;
			this.format = format;
		}

		public virtual int getSize()
		{
			return size;
		}

		public virtual int getBpp()
		{
			return bpp;
		}

		public virtual string getFormat()
		{
			return format;
		}
	}
}
