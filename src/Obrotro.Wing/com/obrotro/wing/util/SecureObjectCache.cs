namespace com.obrotro.wing.util
{
	/// <summary>
	/// Keeps objects under identifiers that cannot be guessed: each new object gets a random id
	/// of idBytes random bytes (as hex); putting an object already held gives its id again.
	/// </summary>
	public class SecureObjectCache
	{
		private readonly int idBytes;
		private readonly System.Collections.Generic.Dictionary<string, object> byId = new System.Collections.Generic.Dictionary<string, object>();
		private readonly System.Collections.Generic.Dictionary<object, string> byObject = new System.Collections.Generic.Dictionary<object, string>();
		private readonly System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();

		public SecureObjectCache(int idBytes)
		{
			this.idBytes = idBytes;
		}

		/// <summary> The id of o, a new one if o is not held yet.</summary>
		public virtual object put(object o)
		{
			lock (byId)
			{
				string id;
				if (byObject.TryGetValue(o, out id))
				{
					return id;
				}
				do
				{
					byte[] bytes = new byte[idBytes];
					random.GetBytes(bytes);
					id = System.BitConverter.ToString(bytes).Replace("-", "");
				}
				while (byId.ContainsKey(id));
				byId[id] = o;
				byObject[o] = id;
				return id;
			}
		}

		/// <summary> The object held under id, or null.</summary>
		public virtual object get(string id)
		{
			lock (byId)
			{
				object o;
				return (id != null && byId.TryGetValue(id, out o)) ? o : null;
			}
		}
	}
}
