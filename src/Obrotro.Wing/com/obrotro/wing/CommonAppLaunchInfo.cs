namespace com.obrotro.wing
{
	/// <summary>
	/// What every launch hands back: the resource's name at its farm, the names shown to the
	/// user, and the command line (a document's URL when a player app opens it).
	/// </summary>
	public class CommonAppLaunchInfo
	{
		private string internalName;
		private string friendlyName;
		private string publisherName;
		private string commandLine;

		public virtual string getInternalName()
		{
			return internalName;
		}

		public virtual void setInternalName(string value)
		{
			internalName = value;
		}

		public virtual string getFriendlyName()
		{
			return friendlyName;
		}

		public virtual void setFriendlyName(string value)
		{
			friendlyName = value;
		}

		public virtual string getPublisherName()
		{
			return publisherName;
		}

		public virtual void setPublisherName(string value)
		{
			publisherName = value;
		}

		public virtual string getCommandLine()
		{
			return commandLine;
		}

		public virtual void setCommandLine(string value)
		{
			commandLine = value;
		}
	}
}
