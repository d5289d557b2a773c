namespace com.obrotro.wing
{
	/// <summary>
	/// The resource does not offer the operation asked of it.
	/// </summary>
	public class UnsupportedResourceOperationException : ResourceUseException
	{
		private string resourceId;

		public UnsupportedResourceOperationException(string message, string resourceId) : base(message)
		{
			this.resourceId = resourceId;
		}
	}
}
