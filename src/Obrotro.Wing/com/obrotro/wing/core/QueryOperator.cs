namespace com.obrotro.wing.core
{
	/// <summary>
	/// How a query rule tests a resource's attribute. The instances are unique, so they can be
	/// compared by reference.
	/// </summary>
	public sealed class QueryOperator
	{
		/// <summary>
		/// One of the attribute's values is the rule's value.
		/// </summary>
		public static readonly QueryOperator HAS_VALUE = new QueryOperator("has-value");

		/// <summary>
		/// The attribute has a value, whatever it is; such a rule covers every HAS_VALUE rule on
		/// the same attribute.
		/// </summary>
		public static readonly QueryOperator HAS_ANY_VALUE = new QueryOperator("has-any-value");

		private string name;

		private QueryOperator(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
