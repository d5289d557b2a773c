namespace com.obrotro.wi.install.cli
{
	public class SetupOptionFactory : NTOptionFactory
	{
		public SetupOptionFactory()
		{
			
		}

		/* flags */
		public const string FLAG_LAUNCH_ASC = "launchasc";
		/// <summary>
		/// Flag names are matched as given, so each must stay distinct from the inherited flags.
		/// </summary>
		public const string FLAG_LANGUAGE_SYSTEM = "lsys";
		public const string FLAG_NO_ASC = "noasc";
		public const string FLAG_COMMON_FILES_PATH = "p";
		public const string FLAG_AUTORUN = "t";
		public const string FLAG_UNPACK = "unpack";
		public const string FLAG_WAITDIALOG = "waitdialog";
		public const string FLAG_AUTO_SWITCH_IIS = "iis64";
		public const string FLAG_AUTO_ENABLE_ASPNET = "aspnet";
		public const string FLAG_NO_UI = "noui";
		public const string FLAG_DISABLE_NETFX_CHECK = "disablenetfxcheck";
	}
}
