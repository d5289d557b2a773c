namespace com.obrotro.wing.core
{
	/// <summary>
	/// A test of one attribute of a resource. Two rules are equal when they test the same
	/// attribute the same way against the same value.
	/// </summary>
	public class QueryRule
	{
		private string attributeName;
		private QueryOperator op;
		private string value;

		/// <param name="value">the value to look for; not used by HAS_ANY_VALUE</param>
		public QueryRule(string attributeName, QueryOperator op, string value)
		{
			if (attributeName == null || op == null || (op == QueryOperator.HAS_VALUE && value == null))
			{
				throw new java.lang.IllegalArgumentException("QueryRule needs an attribute, an operator and, for HAS_VALUE, a value");
			}
			this.attributeName = attributeName;
			this.op = op;
			this.value = op == QueryOperator.HAS_VALUE ? value : null;
		}

		public virtual string getAttributeName()
		{
			return attributeName;
		}

		/// <summary>
		/// The values the rule looks for: none for HAS_ANY_VALUE.
		/// </summary>
		public virtual string[] getValues()
		{
			return value == null ? new string[0] : new string[] { value };
		}

		/// <summary>
		/// True when every resource that other accepts is accepted by this rule too.
		/// </summary>
		public virtual bool isSuperSet(QueryRule other)
		{
			if (other == null || !attributeName.Equals(other.attributeName))
			{
				return false;
			}
			return op == QueryOperator.HAS_ANY_VALUE || (other.op == QueryOperator.HAS_VALUE && value.Equals(other.value));
		}

		/// <summary>
		/// Whether the resource passes the rule. Attribute values are compared by their string
		/// form, exactly.
		/// </summary>
		public virtual bool matches(Resource resource)
		{
			object[] values = resource.getAttributeValues(attributeName);
			if (values == null)
			{
				return false;
			}
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] != null && (op == QueryOperator.HAS_ANY_VALUE || value.Equals(values[i].ToString())))
				{
					return true;
				}
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			QueryRule other = obj as QueryRule;
			return other != null && attributeName.Equals(other.attributeName) && op == other.op && System.Object.Equals(value, other.value);
		}

		public override int GetHashCode()
		{
			return attributeName.GetHashCode() ^ op.GetHashCode() ^ (value == null ? 0 : value.GetHashCode());
		}

		public override string ToString()
		{
			return attributeName + " " + op + (value == null ? "" : " \"" + value + "\"");
		}
	}
}
