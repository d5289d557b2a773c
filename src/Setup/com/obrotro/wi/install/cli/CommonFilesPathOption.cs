/*
 * Option that carries a common files path. The path is checked when the option is built and copied
 * into the setup environment when the option is acted on.
 */
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.cli
{
	public class CommonFilesPathOption : Option
	{
		/* fields */
		public string commonFilesPath;

		/* methods */
		public CommonFilesPathOption(string commonFilesPath)
		{
			// A bad path is rejected here with INVALID_FILE_PATH, so an invalid path never reaches
			// actOn.
			if (!Util.getUtil().isValidFilePath(commonFilesPath))
			{
				throw new SiteLibException(SiteLibException.INVALID_FILE_PATH, commonFilesPath);
			}
			
			this.commonFilesPath = commonFilesPath;
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			SetupActionEnvironment setupActEnv = (SetupActionEnvironment)actEnv;
			
			setupActEnv.setCommonFilesPath(commonFilesPath);
		}
		
		public override string ToString()
		{
			return "Common files path: " + commonFilesPath;
		}
	}
}
