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
	}
}
