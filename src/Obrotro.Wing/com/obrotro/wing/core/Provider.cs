namespace com.obrotro.wing.core
{
	/// <summary>
	/// A node of the engine that answers queries for resources: a source, a transformer or an
	/// aggregator.
	/// </summary>
	public interface Provider : Component
	{
		/// <exception cref="SourceIOException">if a source cannot be reached</exception>
		/// <exception cref="AccessTokenException">if a source refuses the user's token</exception>
		QueryResult findResources(Query query, Context env);
	}
}
