/*
 * Runs the two top-level steps, and each returns an exit code. parseOptions builds Options from
 * the arguments, logs them and applies them to the shared ActionEnvironment. processSites runs
 * every site processor that the environment holds and then the options' post-site action. A
 * SiteLibException in either step becomes an exit code through ErrorReporter; otherwise the result
 * is 0, and other exceptions pass through.
 */
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.site;

namespace com.obrotro.wi.install
{
	public class SiteLibTool
	{
		public static int parseOptions(string[] args, ActionEnvironment actEnv)
		{
			int exitCode = 0;

			try
			{
				Options o = new Options(args, actEnv);
				Logger.getLogger().log(java.lang.Class.FromType(typeof(SiteLibTool)), "Command line options were:" , MessageSeverity.INFO);
				// The heading line and the options text are logged separately, giving two INFO
				// entries.
				Logger.getLogger().log(java.lang.Class.FromType(typeof(SiteLibTool)), o.ToString(), MessageSeverity.INFO);
				
				o.actOn(actEnv);
			}
			catch (SiteLibException e)
			{
				exitCode = ErrorReporter.getErrorReporter().handleError(actEnv, e);
			}
			
			return exitCode;
		}
		
		public static int processSites(ActionEnvironment actEnv)
		{
			int exitCode = 0;
			
			try
			{
				java.util.Iterator it = actEnv.getSiteProcessors();
				while (it.hasNext())
				{
					SiteProcessor sp = (SiteProcessor) it.next();
					// A SiteLibException from one processor ends the loop, so the remaining
					// processors and the post-site action are skipped.
					sp.process(actEnv);
				}
				
				//allow options to perform any post site processing action
				actEnv.getOptions().postSiteProcessAction(actEnv);
			}
			catch (SiteLibException e)
			{
				exitCode = ErrorReporter.getErrorReporter().handleError(actEnv, e);
			}
			return exitCode;
		}
	}
}
