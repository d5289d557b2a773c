namespace com.obrotro.wi.install.warn
{
	/// <summary>
	/// Warning whose localized text takes one parameter.
	/// </summary>
	public class Warning1 : Warning
	{
		public Warning1(string warningString) : base(warningString)
		{
		}

		/// <summary>
		/// The number (NT warnings) or name (CLI warnings) in front of the localization key only
		/// labels the warning in the source.
		/// </summary>
		public Warning1(object warningId, string warningString) : base(warningString)
		{
		}
	}
}
