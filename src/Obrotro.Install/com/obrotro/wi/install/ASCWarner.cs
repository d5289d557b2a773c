/*
 * Captures each warning as a formatted report line in memory and logs the localized warning text
 * at warning severity. `dump` returns the lines collected so far.
 */
using System;
using System.IO;
using com.obrotro.wi.install;
using com.obrotro.wi.install.logging;

namespace com.obrotro.wi.install
{
	public class ASCWarner : NTWarner
	{
		private System.IO.StringWriter sw;
		private System.IO.TextWriter pw;
		
		public ASCWarner():base()
		{
			sw = new System.IO.StringWriter();
			pw = sw;
		}

		public override void warn(ActionEnvironment actEnv, com.obrotro.wi.install.warn.Warning warning, System.String[] warnParams)
		{
			System.String warnStr = actEnv.getLocalizedString(warning.getWarningString(), warnParams);
			// `Warning1Ssl` warnings use the two-line registration layout with unescaped
			// parameters. Every other warning uses the single escaped line that `format` produces.
			if (warning is com.obrotro.wi.install.warn.Warning1Ssl)
			{
				pw.WriteLine(ASCFormattedReport.formatRegistrationWarning(warning.getWarningString(), warnStr, warnParams));
			}
			else
			{
				pw.WriteLine(ASCFormattedReport.format(warning.getWarningString(), warnParams, warnStr));
			}
			Logger.getLogger().log(this, warnStr, MessageSeverity.WARNING);
		}
		
		public virtual System.String dump()
		{
			return sw.ToString();
		}
	}
}
