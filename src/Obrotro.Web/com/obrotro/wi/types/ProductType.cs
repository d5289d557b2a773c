namespace com.obrotro.wi.types
{
	/// <summary>
	/// The product the client detection wizard is run for. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ProductType
	{
		public static readonly ProductType XEN_APP = new ProductType("App");
		public static readonly ProductType XEN_DESKTOP = new ProductType("Desktop");

		private string name;

		private ProductType(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
