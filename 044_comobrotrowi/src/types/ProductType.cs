namespace com.obrotro.wi.types
{
	/// <summary>
	/// The product the client detection wizard is run for. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ProductType
	{
		public static readonly ProductType XEN_APP = new ProductType("App");
		public static readonly ProductType XEN_DESKTOP = new ProductType("Desktop");

		private static readonly ProductType[] VALUES = { XEN_APP, XEN_DESKTOP };

		private string name;

		private ProductType(string name)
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
		public static ProductType fromString(string value)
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
