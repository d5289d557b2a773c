namespace com.obrotro.wi.types
{
	/// <summary>
	/// Where a language pack or client package is found: in the site or in the central folder. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ResourceLocation
	{
		public static readonly ResourceLocation PRIVATE = new ResourceLocation("Private");
		public static readonly ResourceLocation CENTRAL = new ResourceLocation("Central");

		private static readonly ResourceLocation[] VALUES = { PRIVATE, CENTRAL };

		private string name;

		private ResourceLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// The inverse of ToString, ignoring case; null or an unknown name gives null.
		/// </summary>
		public static ResourceLocation fromString(string value)
		{
			for (int i = 0; i < VALUES.Length; i++)
			{
				if (System.String.Equals(VALUES[i].name, value, System.StringComparison.OrdinalIgnoreCase))
				{
					return VALUES[i];
				}
			}
			return null;
		}
	}
}
