namespace com.obrotro.wing
{
	/// <summary>
	/// A 16-colour icon; shown in a browser as a GIF.
	/// </summary>
	public class Icon4Bpp : Icon
	{
		public Icon4Bpp(sbyte[] rawBytes, int size) : base(rawBytes, size, 4)
		{
		}

		public override string getImageMimeType()
		{
			return "image/gif";
		}
	}
}
