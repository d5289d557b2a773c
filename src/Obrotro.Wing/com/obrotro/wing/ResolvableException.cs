using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// A failure for which the server suggested ways to resolve it.
	/// </summary>
	public interface ResolvableException
	{
		ErrorResolution[] getSuggestedResolutions();
	}
}
