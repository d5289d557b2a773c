namespace com.obrotro.wi.install.warn
{
	/// <summary>
	/// Warning whose localized text takes two parameters.
	/// </summary>
	public class Warning2 : Warning
	{
		public Warning2(string warningString) : base(warningString)
		{
		}

		/// <summary>
		/// The number (NT warnings) or name (CLI warnings) in front of the localization key only
		/// labels the warning in the source.
		/// </summary>
		public Warning2(object warningId, string warningString) : base(warningString)
		{
		}
	}
}
