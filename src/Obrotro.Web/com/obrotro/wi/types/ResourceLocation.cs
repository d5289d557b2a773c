namespace com.obrotro.wi.types
{
	/// <summary>
	/// Where a language pack or client package is found: in the site or in the central folder. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ResourceLocation
	{
		public static readonly ResourceLocation PRIVATE = new ResourceLocation("Private");
		public static readonly ResourceLocation CENTRAL = new ResourceLocation("Central");

		private string name;

		private ResourceLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
