namespace com.obrotro.wing.types
{
	/// <summary>
	/// A way out of a failure that the farm suggests. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ErrorResolution
	{
		public static readonly ErrorResolution RESTART_DESKTOP = new ErrorResolution("restart-desktop");

		private string name;

		private ErrorResolution(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
