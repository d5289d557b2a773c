namespace com.obrotro.wing.util
{
	/// <summary>
	/// Holds one value per key, valid for a tag: a value is found only with the tag it was put
	/// with, and putting a value replaces the key's value whatever its tag.
	/// </summary>
	public interface Cache
	{
		/// <summary>
		/// The key's value if it was put with tag, else null.
		/// </summary>
		object get(object key, object tag);

		void put(object key, object tag, object value);
	}
}
