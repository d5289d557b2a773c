namespace com.obrotro.wing.util
{
	/// <summary>
	/// A map of at most maxSize entries: putting a new key into a full map first removes the
	/// entry that was put longest ago.
	/// </summary>
	public class SizeLimitedMap : java.util.HashMap
	{
		private readonly int maxSize;
		private readonly System.Collections.Generic.LinkedList<object> order = new System.Collections.Generic.LinkedList<object>();

		public SizeLimitedMap(int maxSize)
		{
			if (maxSize < 1)
			{
				throw new java.lang.IllegalArgumentException("The size limit must be positive");
			}
			this.maxSize = maxSize;
		}

		public override object put(object key, object value)
		{
			if (!containsKey(key))
			{
				if (size() >= maxSize)
				{
					object eldest = order.First.Value;
					order.RemoveFirst();
					base.remove(eldest);
				}
				order.AddLast(key);
			}
			return base.put(key, value);
		}

		public override object remove(object key)
		{
			if (containsKey(key))
			{
				order.Remove(key);
			}
			return base.remove(key);
		}

		public override void clear()
		{
			order.Clear();
			base.clear();
		}
	}
}
