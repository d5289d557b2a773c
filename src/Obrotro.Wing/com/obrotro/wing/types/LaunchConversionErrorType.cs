namespace com.obrotro.wing.types
{
	/// <summary>
	/// Why launch details cannot be given to a client. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class LaunchConversionErrorType
	{
		public static readonly LaunchConversionErrorType UNSUPPORTED_CONNECTION_ROUTE = new LaunchConversionErrorType("unsupported-connection-route");
		public static readonly LaunchConversionErrorType UNSUPPORTED_ACCESS_TOKEN = new LaunchConversionErrorType("unsupported-access-token");

		private string name;

		private LaunchConversionErrorType(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
