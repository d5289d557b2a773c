namespace com.obrotro.wing.types
{
	/// <summary>
	/// Kinds of resource in a folder, as bits: 1 folders, 2 desktops, 4 applications, 8
	/// documents.
	/// </summary>
	public class FolderResourceTypeFlags
	{
		private int value;

		public FolderResourceTypeFlags(int value)
		{
			this.value = value;
		}

		public virtual int getValue()
		{
			return value;
		}

		/// <summary>
		/// True when other names at least one kind and every kind it names is among these.
		/// </summary>
		public virtual bool includes(FolderResourceTypeFlags other)
		{
			return other != null && other.value != 0 && (value & other.value) == other.value;
		}
	}
}
