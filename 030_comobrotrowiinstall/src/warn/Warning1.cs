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
	}
}
