using System;

namespace com.obrotro.wi
{
	/// <summary>
	/// An error of the site whose text is found in the resource bundles: the message key and
	/// its arguments are kept so the page or the log can show it in the user's language. The
	/// exception's message is the key.
	/// </summary>
	public class WIException : java.lang.Exception
	{
		private String messageKey;
		private Object[] messageArguments;

		public WIException(String messageKey) : this(messageKey, null)
		{
		}

		public WIException(String messageKey, Object[] messageArguments) : base(messageKey)
		{
			this.messageKey = messageKey;
			this.messageArguments = messageArguments;
		}

		public virtual String getMessageKey()
		{
			return messageKey;
		}

		public virtual Object[] getMessageArguments()
		{
			return messageArguments;
		}

		new public virtual Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
