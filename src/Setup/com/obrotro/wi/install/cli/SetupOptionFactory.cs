/*
 * Turns Setup's command-line flags into Option objects or settings on the Setup environment, and
 * hands any other flag to the inherited factory. getOption canonicalizes args[idx] and compares it
 * with each Setup flag in turn. A match either builds an Option, sets state on the shared
 * SetupActionEnvironment, or throws for the unpack flag. Flags handled only as settings leave the
 * result null, as does an argument with no canonical flag.
 */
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

		/// <summary>
		/// Setup's own flags; the rest go to the site tool's factory. Help is Setup's help, and an
		/// uninstall of all sites also uninstalls the product.
		/// </summary>
		public override Option getOption(string[] args, int idx, ActionEnvironment actEnv)
		{
			// The cast throws InvalidCastException for any other kind of environment, so this
			// factory must be given a SetupActionEnvironment.
			SetupActionEnvironment setupActEnv = (SetupActionEnvironment) actEnv;
			Option retOption = null;
			string canonicalFlag = getCanonicalFlag(args[idx]);

			// A null canonical flag returns here and never reaches the base factory.
			if (canonicalFlag == null)
			{
				return null;
			}

			if (string.Equals(canonicalFlag, FLAG_LAUNCH_ASC))
			{
				retOption = new LaunchASCOption();
			}
			else if (string.Equals(canonicalFlag, FLAG_LANGUAGE_SYSTEM))
			{
				// like -l, with the system's language
				setupActEnv.setLanguage(setupActEnv.getPlatformDefaultLanguage());
				setupActEnv.setLanguageOnCLI(true);
			}
			else if (string.Equals(canonicalFlag, FLAG_NO_ASC))
			{
				retOption = new NoASCOption();
			}
			else if (string.Equals(canonicalFlag, FLAG_COMMON_FILES_PATH))
			{
				retOption = new CommonFilesPathOption(getParameter(args, idx));
			}
			else if (string.Equals(canonicalFlag, FLAG_AUTORUN))
			{
				retOption = new AutorunOption();
			}
			else if (string.Equals(canonicalFlag, FLAG_UNPACK))
			{
				// unpacking is the self extractor's job
				throw new NTSiteLibException(NTSiteLibException.UNPACK_OPTION_ERROR);
			}
			else if (string.Equals(canonicalFlag, FLAG_WAITDIALOG))
			{
				// The flag's parameter is parsed as a window handle and wrapped in the self
				// extractor's dialog; no Option is built, so the caller gets null.
				setupActEnv.setSelfExtractorDialog(new com.obrotro.wi.install.gui.SelfExtractorDialog((System.IntPtr) CSUtil.ParseHandle(getParameter(args, idx))));
			}
			else if (string.Equals(canonicalFlag, FLAG_AUTO_SWITCH_IIS))
			{
				retOption = new AutoSwitchIISOption();
			}
			else if (string.Equals(canonicalFlag, FLAG_AUTO_ENABLE_ASPNET))
			{
				retOption = new AutoEnableASPNEToption();
			}
			else if (string.Equals(canonicalFlag, FLAG_NO_UI))
			{
				setupActEnv.setShowAnyUI(false);
			}
			else if (string.Equals(canonicalFlag, FLAG_DISABLE_NETFX_CHECK))
			{
				setupActEnv.setDisableNetfxCheck(true);
			}
			else if (string.Equals(canonicalFlag, FLAG_HELP) || string.Equals(canonicalFlag, FLAG_HELP2))
			{
				retOption = new SetupHelpOption();
			}
			else
			{
				if (string.Equals(canonicalFlag, FLAG_UNINSTALL))
				{
					// This is set before delegating, so the environment already marks the
					// uninstall as silent when the base factory builds its option.
					setupActEnv.setSilentUninstall(true);
				}
				retOption = base.getOption(args, idx, actEnv);
			}

			return retOption;
		}
	}
}
