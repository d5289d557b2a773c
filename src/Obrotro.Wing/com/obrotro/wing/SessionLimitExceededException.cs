namespace com.obrotro.wing
{
	/// <summary>
	/// The user already has as many sessions as the farm allows.
	/// </summary>
	public class SessionLimitExceededException : ResourceUseException
	{
		public SessionLimitExceededException() { }
	}
}
