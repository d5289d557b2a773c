/*
 * Routes installer errors to the console and the log through a process-wide instance held in a
 * static field, which stays null until setErrorReporter is called. handleError chooses between
 * logging a silent error and calling the overridable displayError. In both cases it then logs the
 * stack trace and returns the error code for the caller to use.
 */
using System;
using com.obrotro.wi.install.logging;

namespace com.obrotro.wi.install {
    /// <summary> ErrorReporter for Web Interface.</summary>
	public class ErrorReporter
	{
		private static ErrorReporter errorReporter;
		
		public static void  setErrorReporter(ErrorReporter newErrorReporter)
		{
			errorReporter = newErrorReporter;
		}
		
		public static ErrorReporter getErrorReporter()
		{
			return errorReporter;
		}
		
		public ErrorReporter()
		{
		}

        public virtual void displayError(ActionEnvironment actEnv, SiteLibException sle)
        {
            System.String output = actEnv.getLocalizedErrorMessage(sle);
            System.String logStr = "Error " + sle.getErrorCode() + " occurred: " + output;

            System.Console.Error.WriteLine(output);
            Logger.getLogger().log(this, logStr, MessageSeverity.ERROR);

            return ;
        }

        public virtual int handleError(ActionEnvironment actEnv, 
            SiteLibException sle)
        {
            // Errors whose type is SiteLibErrorCodeS are only logged, and nothing is written to
            // standard error.
            if (sle.errType is SiteLibErrorCodeS)
            {
                Logger.getLogger().log(this, 
                    "Silent error " + sle.getErrorCode() + " occurred",
                    MessageSeverity.ERROR);
            }
            else
            {
                displayError(actEnv, sle);
            }
            Logger.getLogger().logStackTrace(this, sle, MessageSeverity.ERROR );
            return sle.getErrorCode();
        }
    }
}
