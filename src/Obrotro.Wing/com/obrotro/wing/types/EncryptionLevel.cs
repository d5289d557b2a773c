namespace com.obrotro.wing.types
{
	/// <summary>
	/// The encryption of a session's traffic. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class EncryptionLevel
	{
		public static readonly EncryptionLevel BASIC = new EncryptionLevel("Basic");
		public static readonly EncryptionLevel RC5_LOGIN = new EncryptionLevel("RC5 (128 bit - Login Only)");
		public static readonly EncryptionLevel RC5_40 = new EncryptionLevel("RC5 (40 bit)");
		public static readonly EncryptionLevel RC5_56 = new EncryptionLevel("RC5 (56 bit)");
		public static readonly EncryptionLevel RC5_128 = new EncryptionLevel("RC5 (128 bit)");

		private string name;

		private EncryptionLevel(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
