namespace com.obrotro.wing.types
{
	/// <summary>
	/// How the logons to several farms combine: all must succeed, any may, or only the
	/// primary (first) farm's counts. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class MultiFarmAuthMode
	{
		public static readonly MultiFarmAuthMode ALL = new MultiFarmAuthMode("all");
		public static readonly MultiFarmAuthMode ANY = new MultiFarmAuthMode("any");
		public static readonly MultiFarmAuthMode PRIMARY = new MultiFarmAuthMode("primary");

		private string name;

		private MultiFarmAuthMode(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
