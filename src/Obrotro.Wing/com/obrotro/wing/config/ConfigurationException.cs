using com.obrotro.wing.util;

namespace com.obrotro.wing.config
{
	/// <summary>
	/// The settings cannot be used; the message says why in the user's language.
	/// </summary>
	public class ConfigurationException : java.lang.Exception
	{
		private LocalizableString localizableMessage;

		public ConfigurationException(LocalizableString message) : base(message == null ? null : message.ToString())
		{
			localizableMessage = message;
		}
	}
}
