/*
 * Logs each installer error and also keeps it as one escaped report line in memory, so `dump` can
 * return all the collected report text later.
 */
using System;
using System.IO;
using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.registry;
using System.Windows.Forms;

namespace com.obrotro.wi.install
{
	public class ASCErrorReporter:NTErrorReporter
	{
		
		/// <summary>
		/// `sw` holds the report lines. `pw` is the same object typed as a `TextWriter`, so every
		/// line written through `pw` appears in `dump`.
		/// </summary>
		private System.IO.StringWriter sw;
		private System.IO.TextWriter pw;
				
		public ASCErrorReporter():base()
		{
			sw = new System.IO.StringWriter();
			pw = sw;
		}

		public override void  displayError(ActionEnvironment actEnv, SiteLibException sle)
		{
			System.String errStr = actEnv.getLocalizedErrorMessage(sle);

			String logMessage = "Error " + sle.getErrorCode() + " occurred: " + errStr;
			
			Logger.getLogger().log(this, logMessage,MessageSeverity.ERROR);
			pw.WriteLine(ASCFormattedReport.format(sle.errType.errorString, sle.errParams, errStr));
			
		}

		public virtual System.String dump()
		{
			return sw.ToString();
		}
	}
}
