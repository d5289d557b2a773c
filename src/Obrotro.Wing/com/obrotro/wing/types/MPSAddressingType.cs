namespace com.obrotro.wing.types
{
	/// <summary>
	/// The form of server address asked of the farm; the name is the one the farm's XML
	/// service uses. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class MPSAddressingType
	{
		public static readonly MPSAddressingType DNS_PORT = new MPSAddressingType("dns-port");
		public static readonly MPSAddressingType URI = new MPSAddressingType("uri");

		private string name;

		private MPSAddressingType(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}

	}
}
