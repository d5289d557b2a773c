namespace com.obrotro.wing.core
{
	/// <summary>
	/// A provider over several providers (one per farm) whose results it merges.
	/// </summary>
	public interface Aggregator : Provider
	{
	}
}
