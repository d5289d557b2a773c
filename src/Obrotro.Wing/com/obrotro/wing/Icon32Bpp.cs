namespace com.obrotro.wing
{
	/// <summary>
	/// A true-colour icon with alpha; shown in a browser as a PNG.
	/// </summary>
	public class Icon32Bpp : Icon
	{
		public Icon32Bpp(sbyte[] rawBytes, int size) : base(rawBytes, size, 32)
		{
		}

		public override string getImageMimeType()
		{
			return "image/png";
		}
	}
}
