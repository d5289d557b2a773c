using com.obrotro.wing.util;

namespace com.obrotro.wing
{
	/// <summary>
	/// The diagnostic log. Each call returns the id under which the message was logged.
	/// </summary>
	public interface Logger
	{
		string log(MessageType severity, LocalizableString msg);

		string log(MessageType severity, LocalizableString msg, java.lang.Throwable t);

		string log(Component component, MessageType severity, LocalizableString msg);
	}
}
