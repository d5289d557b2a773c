// Stand-in for the J# runtime (vjslib): java.util.Hashtable and Properties.
namespace java.util
{
	public class Hashtable : HashMap
	{
		public Hashtable() { }
		public Hashtable(int capacity) : base(capacity) { }
		public Hashtable(int capacity, float loadFactor) : base(capacity, loadFactor) { }

		public override object put(object key, object value)
		{
			if (key == null || value == null)
				throw new java.lang.NullPointerException();
			return base.put(key, value);
		}

		public virtual bool contains(object value) { return containsValue(value); }
		public virtual Enumeration keys() { return Collections.enumeration(keySet()); }
		public virtual Enumeration elements() { return Collections.enumeration(values()); }
	}

	public class Properties : Hashtable
	{
		/// <summary>Reads key=value lines in ISO 8859-1, as the .properties format has it.</summary>
		public virtual void load(java.io.InputStream input)
		{
			PropertiesReader.Load(this, new java.io.InputStreamReader(input, "ISO-8859-1"));
		}
	}
}
