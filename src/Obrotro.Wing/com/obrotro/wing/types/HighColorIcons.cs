namespace com.obrotro.wing.types
{
	/// <summary>
	/// The sizes of true-colour icon to ask the farm for, as bits: 1 for 16 pixels, 2 for 32
	/// and 4 for 48.
	/// </summary>
	public class HighColorIcons
	{
		private int sizes;

		public HighColorIcons(int sizes)
		{
			this.sizes = sizes;
		}

		public virtual int getSizes()
		{
			return sizes;
		}
	}
}
