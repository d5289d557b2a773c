namespace com.obrotro.wing.core
{
	/// <summary>
	/// The resources a query found and how complete that answer is.
	/// </summary>
	public class QueryResult
	{
		private Resource[] resources;
		private QueryStatus status;

		public QueryResult(Resource[] resources, QueryStatus status)
		{
			if (resources == null || status == null)
			{
				throw new java.lang.IllegalArgumentException("resources and status must be non-null");
			}
			this.resources = resources;
			this.status = status;
		}

		/// <summary>
		/// A full result with no resources.
		/// </summary>
		public static QueryResult empty()
		{
			return new QueryResult(new Resource[0], QueryStatus.FULL);
		}

		public virtual Resource[] getResources()
		{
			return resources;
		}

		public virtual QueryStatus getStatus()
		{
			return status;
		}
	}
}
