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
	}
}
