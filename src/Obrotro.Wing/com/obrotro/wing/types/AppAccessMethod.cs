namespace com.obrotro.wing.types
{
	/// <summary>
	/// How a resource reaches the user: run on a server (remote) or streamed to the client.
	/// The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class AppAccessMethod
	{
		public static readonly AppAccessMethod REMOTE = new AppAccessMethod("remote");
		public static readonly AppAccessMethod STREAMING = new AppAccessMethod("streaming");

		private string name;

		private AppAccessMethod(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
