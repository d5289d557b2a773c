using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// Launch details cannot be turned into the settings of the chosen client.
	/// </summary>
	public class LaunchConversionException : java.lang.Exception
	{
		private LaunchConversionErrorType errorType;

		public LaunchConversionException(string message, LaunchConversionErrorType errorType) : base(message)
		{
			this.errorType = errorType;
		}

		public virtual LaunchConversionErrorType getErrorType()
		{
			return errorType;
		}
	}
}
