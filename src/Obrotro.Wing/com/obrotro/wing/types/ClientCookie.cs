namespace com.obrotro.wing.types
{
	/// <summary>
	/// A name/value pair the farm asks the client to hand on to the target it names (for
	/// example "next", the next request to the farm). Cookies with the same parts are equal.
	/// </summary>
	public class ClientCookie
	{
		private string name;
		private string value;
		private string target;

		public ClientCookie(string name, string value, string target)
		{
			this.name = name;
			this.value = value;
			this.target = target;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual string getValue()
		{
			return value;
		}

		public virtual string getTarget()
		{
			return target;
		}

		public override bool Equals(object obj)
		{
			ClientCookie other = obj as ClientCookie;
			return other != null && System.Object.Equals(name, other.name) && System.Object.Equals(value, other.value) && System.Object.Equals(target, other.target);
		}

		public override int GetHashCode()
		{
			return (name == null ? 0 : name.GetHashCode()) ^ (value == null ? 0 : value.GetHashCode()) ^ (target == null ? 0 : target.GetHashCode());
		}
	}
}
