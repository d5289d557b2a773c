namespace com.obrotro.wing
{
	/// <summary>
	/// No resource has the given id.
	/// </summary>
	public class NoSuchResourceException : ResourceUseException
	{
		private string resourceId;

		public NoSuchResourceException(string message, string resourceId) : base(message)
		{
			this.resourceId = resourceId;
		}
	}
}
