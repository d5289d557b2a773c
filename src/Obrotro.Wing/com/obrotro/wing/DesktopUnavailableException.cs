using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// The desktop cannot be launched now; the error type says why.
	/// </summary>
	public class DesktopUnavailableException : ResourceUseException
	{
		private DesktopUnavailableErrorType errorType;

		public DesktopUnavailableException(DesktopUnavailableErrorType errorType, System.Exception cause) : base(errorType == null ? null : errorType.ToString(), cause)
		{
			this.errorType = errorType;
		}

		public virtual DesktopUnavailableErrorType getErrorType()
		{
			return errorType;
		}
	}
}
