/*
 * Sends localized warnings to the user and the log through a static holder, which is null until
 * setWarner is called. The typed overloads pack their parameters into an array for the general
 * overload. That overload localizes the warning's key through the environment and turns carriage
 * returns and line feeds into spaces. It then shows the text, on standard error unless overridden,
 * and logs it at WARNING level.
 */
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.warn;

namespace com.obrotro.wi.install
{
	public abstract class Warner
	{
		public static void setWarner(Warner newWarner)
		{
			warner = newWarner;
		}
		
		public static Warner getWarner()
		{
			return warner;
		}
		
		public virtual void warn(ActionEnvironment actEnv, Warning0 warning)
		{
			warn(actEnv, warning, new string[0]);
		}
		
		public virtual void warn(ActionEnvironment actEnv, Warning1 warning, string warnParam)
		{
			string[] tempStringArray = new string[1];
			tempStringArray[0] = warnParam;
			
			warn(actEnv, warning, tempStringArray);
		}
		
		public virtual void warn(ActionEnvironment actEnv, Warning2 warning, string warnParam1, string warnParam2)
		{
			string[] tempStringArray2 = new string[2];
			tempStringArray2[0] = warnParam1;
			tempStringArray2[1] = warnParam2;
			
			warn(actEnv, warning, tempStringArray2);
		}
		
		public virtual void warn(ActionEnvironment actEnv, Warning warning, string[] warnParams)
		{
			string warnStr = actEnv.getLocalizedString(warning.getWarningString(), warnParams);
			//prevent new line characters appearing in the log file
			warnStr = warnStr.Replace('\r', ' ');
			// A "\r\n" pair becomes two spaces, which keeps each warning on a single log line.
			warnStr = warnStr.Replace('\n', ' ');
			
			showWarning(actEnv, warnStr);

			Logger.getLogger().log(this, warnStr, MessageSeverity.WARNING);
		}
		
		/// <summary>
		/// Subclasses override this to show warnings elsewhere; the log entry in warn is written
		/// either way.
		/// </summary>
		public virtual void showWarning(ActionEnvironment actEnv, string localizedWarning)
		{
			java.lang.System.err.println(localizedWarning);
		}
		
		private static Warner warner;
	}
}
