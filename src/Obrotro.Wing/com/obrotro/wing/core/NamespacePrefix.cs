namespace com.obrotro.wing.core
{
	/// <summary>
	/// Prefixes of the ids of resources that do not belong to one source.
	/// </summary>
	public sealed class NamespacePrefix
	{
		/// <summary>
		/// A folder's id is this prefix and the folder's path, the same in every source.
		/// </summary>
		public const string FOLDER = "Obrotro.Folder:";

		private NamespacePrefix()
		{
		}
	}
}
