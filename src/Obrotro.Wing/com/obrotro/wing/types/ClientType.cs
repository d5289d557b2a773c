namespace com.obrotro.wing.types
{
	/// <summary>
	/// The client a resource is launched with; the name is the one the farm's XML service uses.
	/// The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ClientType
	{
		public static readonly ClientType ICA_30 = new ClientType("ica30", AppAccessMethod.REMOTE);
		public static readonly ClientType RDP = new ClientType("rdp", AppAccessMethod.REMOTE);
		public static readonly ClientType RADE = new ClientType("rade", AppAccessMethod.STREAMING);

		private static readonly ClientType[] ALL = { ICA_30, RDP, RADE };

		private string name;
		private AppAccessMethod appAccessMethod;

		private ClientType(string name, AppAccessMethod appAccessMethod)
		{
			this.name = name;
			this.appAccessMethod = appAccessMethod;
		}

		public AppAccessMethod getAppAccessMethod()
		{
			return appAccessMethod;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// The inverse of ToString, ignoring case; null or an unknown name gives null.
		/// </summary>
		public static ClientType fromString(string value)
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
