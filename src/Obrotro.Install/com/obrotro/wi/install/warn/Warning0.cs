namespace com.obrotro.wi.install.warn
{
	/// <summary>
	/// Warning whose localized text takes no parameters.
	/// </summary>
	public class Warning0 : Warning
	{
		public Warning0(string warningString) : base(warningString)
		{
		}

		/// <summary>
		/// The number (NT warnings) or name (CLI warnings) in front of the localization key only
		/// labels the warning in the source.
		/// </summary>
		public Warning0(object warningId, string warningString) : base(warningString)
		{
		}
	}
}
