namespace com.obrotro.wing
{
	/// <summary>
	/// The source cannot do the operation at this time (for example it is read-only).
	/// </summary>
	public class SourceUnavailableException : SourceIOException
	{
		public SourceUnavailableException(string message, System.Exception cause) : base(message, cause) { }
	}
}
