namespace com.obrotro.wi.types
{
	/// <summary>
	/// The platforms a client package is offered for. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ClientPlatform
	{
		public static readonly ClientPlatform WIN32 = new ClientPlatform("Win32");
		public static readonly ClientPlatform WIN64 = new ClientPlatform("Win64");
		public static readonly ClientPlatform WINCE = new ClientPlatform("WinCE");
		public static readonly ClientPlatform MAC = new ClientPlatform("Mac");
		public static readonly ClientPlatform JAVA = new ClientPlatform("Java");
		public static readonly ClientPlatform STREAMING_WIN32 = new ClientPlatform("StreamingWin32");

		private string name;

		private ClientPlatform(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
