namespace com.obrotro.wing.core
{
	/// <summary>
	/// How complete a query's result is. A merged result takes the status of highest precedence
	/// among its parts: a temporary gap (a farm did not answer) over a persistent one (a farm
	/// cannot give that kind of resource) over a full result.
	/// </summary>
	public sealed class QueryStatus
	{
		public static readonly QueryStatus FULL = new QueryStatus("full", 0);
		public static readonly QueryStatus PARTIAL_PERSISTENT = new QueryStatus("partial-persistent", 1);
		public static readonly QueryStatus PARTIAL_TEMPORARY = new QueryStatus("partial-temporary", 2);

		private string name;
		private int precedence;

		private QueryStatus(string name, int precedence)
		{
			this.name = name;
			this.precedence = precedence;
		}

		public bool isHigherPrecedenceThan(QueryStatus other)
		{
			return precedence > other.precedence;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
