namespace com.obrotro.wing
{
	/// <summary>
	/// The farm's policy does not allow the launch.
	/// </summary>
	public class PolicyException : ResourceUseException
	{
		private string appName;

		public PolicyException(string message, string appName) : base(message)
		{
			this.appName = appName;
		}
	}
}
