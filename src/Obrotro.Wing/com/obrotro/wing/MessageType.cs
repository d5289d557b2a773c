namespace com.obrotro.wing
{
	/// <summary>
	/// Severity of a message. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class MessageType
	{
		public static readonly MessageType ERROR = new MessageType("Error", 3);
		public static readonly MessageType WARNING = new MessageType("Warning", 2);
		public static readonly MessageType INFORMATION = new MessageType("Information", 1);
		public static readonly MessageType SUCCESS = new MessageType("Success", 0);

		private static readonly MessageType[] ALL = { ERROR, WARNING, INFORMATION, SUCCESS };

		private string name;
		private int priority;

		private MessageType(string name, int priority)
		{
			this.name = name;
			this.priority = priority;
		}

		/// <summary>
		/// Errors come before warnings, warnings before information, and information before
		/// success.
		/// </summary>
		public bool isHigherPriorityThan(MessageType other)
		{
			return other == null || priority > other.priority;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// The inverse of ToString, ignoring case; null or an unknown name gives null.
		/// </summary>
		public static MessageType fromString(string value)
		{
			for (int i = 0; i < ALL.Length; i++)
			{
				if (System.String.Equals(ALL[i].name, value, System.StringComparison.OrdinalIgnoreCase))
				{
					return ALL[i];
				}
			}
			return null;
		}
	}
}
