using System;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// A configuration that cannot be used; the message key and arguments say why (for example
	/// "InvalidConfigurationValue" with the name of the setting).
	/// </summary>
	public class ConfigurationException : com.obrotro.wi.WIException
	{
		public ConfigurationException(String messageKey, Object[] args) : base(messageKey, args)
		{
		}
	}
}
