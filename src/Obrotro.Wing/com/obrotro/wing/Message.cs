using com.obrotro.wing.util;

namespace com.obrotro.wing
{
	/// <summary>
	/// A message of a given severity whose text is looked up in a resource bundle.
	/// </summary>
	public class Message
	{
		private MessageType type;
		private LocalizableString text;

		public Message(MessageType type, LocalizableString text)
		{
			this.type = type;
			this.text = text;
		}

		public virtual MessageType getType()
		{
			return type;
		}

		public virtual LocalizableString getText()
		{
			return text;
		}
	}
}
