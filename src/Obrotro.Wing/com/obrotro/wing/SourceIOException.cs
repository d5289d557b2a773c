namespace com.obrotro.wing
{
	/// <summary>
	/// Talking to a source (a farm's XML services) failed.
	/// </summary>
	public class SourceIOException : java.lang.Exception
	{
		public SourceIOException() { }
		public SourceIOException(string message) : base(message) { }
		public SourceIOException(System.Exception cause) : base(cause) { }
		public SourceIOException(string message, System.Exception cause) : base(message, cause) { }
	}
}
