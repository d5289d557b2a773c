namespace com.obrotro.wing
{
	/// <summary>
	/// A part of the engine: a source, a transformer, an aggregator or an environment adaptor.
	/// Components describe themselves and name the components they are built over.
	/// </summary>
	public interface Component
	{
		string getComponentDescription();

		int getComponentVersionMajor();

		int getComponentVersionMinor();

		long getComponentRevision();

		string getComponentVendor();

		/// <summary>
		/// The components this one is built over; an empty array for a leaf.
		/// </summary>
		Component[] getChildComponents();
	}
}
