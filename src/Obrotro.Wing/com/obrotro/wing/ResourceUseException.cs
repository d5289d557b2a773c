namespace com.obrotro.wing
{
	/// <summary>
	/// A resource cannot be used as asked: the base of the launch and control failures.
	/// </summary>
	public class ResourceUseException : java.lang.Exception
	{
		public ResourceUseException() { }
		public ResourceUseException(string message) : base(message) { }
		public ResourceUseException(string message, System.Exception cause) : base(message, cause) { }
	}
}
