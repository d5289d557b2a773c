using System;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.cli.stringparser;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.site;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.obrotro.wi.install
{
    /// <summary>
    /// The output, error and warning strings are filled only by runFromASC, so they stay null until
    /// it has completed on this instance.
    /// </summary>
    public class SiteMgr
    {
        private System.String outputString;
        private System.String errorString;
        private System.String warningString;

        public static void main(System.String[] args)
        {
            // The type initializer for ObjectImpl is run before any other runtime-backed code, so
            // its static setup is in place before the factories and reporters below are built.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
            NTActionEnvironment nT_ACTION_ENVIRONMENT = new NTActionEnvironment(new NTOptionFactory(), new NTSiteDefinitionFactory(), java.lang.Class.FromType(typeof(NTSiteProcessor)));
            OutputWriter.setOutputWriter(new OutputWriter());
            ErrorReporter.setErrorReporter(new NTErrorReporter());
            Warner.setWarner(new NTWarner());
            Util.setUtil(new NTUtil());
            System.Int32 exitVal = doSiteManagement(args, nT_ACTION_ENVIRONMENT);
            // java.lang.System.exit ends the process here, so the cleanup call and return after it
            // are not reached on this path.
            java.lang.System.exit(exitVal);
            Utilities.cleanupAfterMainReturns();
            return ;
        }
        
        /// <summary> Runs the site management tool when called from ASC and captures its output,
        /// errors and warnings</summary>
        /// <param name="commandLine">the command line options specified to the site management tool
        /// (for the description of available options refer to <CODE>SiteMgr</CODE>)
        /// </param>
        /// <param name="ascObjects">the objects passed in from ASC to allow access to and configuring of objects
        /// on the C# side
        /// </param>
        /// <returns>an int specifying wether the process was successful or not </returns>
        public virtual int runFromASC(System.String commandLine, System.Object[] ascObjects)
        {
            // A new environment is built on every call, so settings from an earlier ASC run do not
            // carry over, apart from the process-wide writer, reporter and logger settings.
            NTActionEnvironment nT_ACTION_ENVIRONMENT = new NTActionEnvironment(new NTOptionFactory(), new NTSiteDefinitionFactory(), java.lang.Class.FromType(typeof(NTSiteProcessor)));
            // the action environment points to the Windows processor, and the return codes
            // are also the Windows ones
            // setup a writer and a reporter, using special versions for ASC:
            // provide access to the output and error strings afterwards
            OutputWriter.setOutputWriter(new ASCOutputWriter());
            // The writer, reporter, warner and util are process-wide settings, so a later call to
            // main or runFromASC replaces the ones set here.
            ErrorReporter.setErrorReporter(new ASCErrorReporter());
            Warner.setWarner(new ASCWarner());
            Util.setUtil(new NTUtil());
            Logger.getLogger().log(this, "ASC called site management tool with command line " + commandLine + " and " + (ascObjects == null?0:ascObjects.Length) + " ascObjects", MessageSeverity.INFO);
            // don't show logging dialog on Write failure, it's been called from ASC
            Logger.getLogger().setDumpLogOnWriteFail(false);
            // set the from ASC flags to prevent options which cannot be used when called by ASC
            // from being used
            nT_ACTION_ENVIRONMENT.setRunFromASC(true);
            // These objects are passed through unchanged to the action environment; a null array
            // is allowed and is logged as 0 objects.
            nT_ACTION_ENVIRONMENT.setASCObjects(ascObjects);
            // parse the properties provided on the command line (i.e. the OptionStringParser) and call do site management
            System.Int32 ret = doSiteManagement(OptionStringParser.parse(commandLine), nT_ACTION_ENVIRONMENT);
            // make the output available from the output writer
            // since the ErrorReporter returns true for
            // isErrorDone the output from the error and warning reporter does NOT need to be
            // printed separately as the caller of this class can decide what needs to be done
            outputString = ((ASCOutputWriter) OutputWriter.getOutputWriter()).dump();
            errorString = ((ASCErrorReporter) ErrorReporter.getErrorReporter()).dump();
            warningString = ((ASCWarner) Warner.getWarner()).dump();
            // return the return value produced by the tool
            return ret;
        }
        
        /// <summary> Returns the output of the tool, as captured from the OutputWriter</summary>
        /// <returns> a string containing the output, or null if not available
        /// </returns>
        public virtual System.String getOutputString()
        {
            return outputString;
        }
        
        /// <summary> Returns the errors of the tool, as captured from the ErrorReporter</summary>
        /// <returns> a string containing the errors, or null if not available
        /// </returns>
        public virtual System.String getErrorString()
        {
            return errorString;
        }
        
        /// <summary> Returns the warnings of the tool, as captured from the Warner</summary>
        /// <returns> a string containing the warnings, or null if not available
        /// </returns>
        public virtual System.String getWarningString()
        {
            return warningString;
        }
        
        /// <summary>
        /// Returns 0 only when the privilege, IIS and ASP.NET checks pass and both parsing and
        /// processing return 0; any exception is turned into an exit code by the NT error reporter
        /// instead of escaping.
        /// </summary>
        private static int doSiteManagement(System.String[] args, NTActionEnvironment actEnv)
        {
            int exitVal = 0;
            try
            {
                // abort if we don't have Administrator privileges
                if (!actEnv.hasSufficientPrivileges())
                {
                    throw new NTSiteLibException(NTSiteLibException.INSUFFICIENT_PRIVILEGES);
                }
                // abort if IIS is not installed
                // this is checked first, and independently, for it basically means WI can't work on this machine
                // and is the most likely reason for that error; if we get to the check after it's quite unlikely
                // that we won't hit this error later anyway
                if (!IISUtil.isIISInstalled())
                {
                    throw new NTSiteLibException(NTSiteLibException.IIS_NOT_INSTALLED);
                }
                // abort if ASP.NET is not installed
                if (!IISUtil.isAspDotNetInstalled())
                {
                    throw new NTSiteLibException(NTSiteLibException.ASPDOTNET_NOT_INSTALLED);
                }
                
                // Sites are processed only when option parsing returns 0; a non-zero parse result
                // becomes the exit value unchanged.
                if ((exitVal = SiteLibTool.parseOptions(args, actEnv)) == 0)
                {
                    exitVal = SiteLibTool.processSites(actEnv);
                }
            }
            catch (System.Exception e)
            {
                exitVal = NTErrorReporter.getNTErrorReporter().handleError(actEnv, e);
            }
            // The logger is closed on every path, including after a handled error, because the
            // catch above never rethrows.
            Logger.getLogger().close();
            return exitVal;
        }
    }
}
