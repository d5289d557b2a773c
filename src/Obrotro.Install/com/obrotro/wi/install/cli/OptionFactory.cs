using System;
using System.Text;
using java.io;
using com.obrotro.wi.install.cli.stringparser;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.warn;

namespace com.obrotro.wi.install.cli
{
    /// <summary>
    /// Generates actions given an input command-line string or vector of strings.
    /// </summary>
    public class OptionFactory
    {
        /// <summary>
	/// part of string building
	/// </summary>
	public String[] flagPrefixes;

	/// <summary>
	/// create site flag
	/// </summary>
	public const String FLAG_CREATE = "c";

	/// <summary>
	/// client CD flag
	/// </summary>
	public const String FLAG_CLIENT_CD = "e";
	/// <summary>
	/// language flag
	/// </summary>
	public const String FLAG_LANGUAGE = "l";

	/// <summary>
	/// quiet (unattended) mode flag
	/// </summary>
	public const String FLAG_QUIET = "q";

	/// <summary>
	/// log output to <b>FILE</b>
	/// </summary>
	public const String FLAG_LOG = "g";

	/// <summary>
	/// log output to <b>FILE</b> (append to existing file)
	/// </summary>
	public const String FLAG_LOG_APPEND = "G";

	/// <summary>
	/// verbose logging to console and file
	/// </summary>
	public const String FLAG_LOG_VERBOSE = "v";

	/// <summary>
	/// verbose logging to console and file (append to existing file)
	/// </summary>
	public const String FLAG_LOG_VERBOSE_APPEND = "V";

	/// <summary>
	/// help
	/// </summary>
	public const String FLAG_HELP = "h";
	/// <summary>
	/// help (alternate)
	/// </summary>
	public const String FLAG_HELP2 = "?";

	/// <summary>
	/// specifies a path to look for additional language packs (not required to
	/// use the default of %ProgramFiles%\Obrotro\Shared
	/// </summary>
	/// <example>
	/// dazzle -k "c:\my\language\packs;p:\my\language_packs" -l es ...
	/// </example>
	public const String FLAG_LANGUAGE_PACK_LOCATIONS = "k";

	/// <summary>
	/// constructor: constructs the default set of prefixes
	/// (could be subclassed to provide for other prefixes, such as with Unix.)
	/// </summary>
	public OptionFactory ()
	{
		this.flagPrefixes = new String[] 
        {
        "-"
        };
	}

	/// <summary>
	/// converts a raw string into an option description string
	/// </summary>
	///
	/// <param name="arg">raw string</param>
	/// <returns>
	/// a canonicalized string that describes the option that is represented by
	/// the argument string
	/// If the argument string is <b>not</b> a valid 
	/// option flag, null is returned.
	/// </returns>
	public virtual String getCanonicalFlag(String arg)
	{
		String s = null;
		String s1 = arg.Trim();
		// Every prefix is tried and the last one that matches wins. With the default single prefix
		// "-", "-l" gives "l" and "en" gives null.
		for (int i = 0; i < flagPrefixes.Length; i++)
		{
			if (s1.StartsWith(flagPrefixes[i]))
			{
				s = s1.Substring((flagPrefixes[i]).Length);
			}
		}
		return s;
	}

	/// <summary>
	/// returns the consecutive parameters following the one pointed to by
	/// argIdx, until the next non-parameter flag is encountered
	/// </summary>
	/// <param name="args">
	/// all command-line args
	/// </param>
	/// <param name="argIdx">
	/// index of current option flag
	/// </param>
	/// <returns>
	/// string representing a space-separated concatenation of all parameters
	/// following the current option flag, consisting of the next argument
	/// and as many arguments as follow that one that are not option flags
	/// </returns>
	public virtual String getParameter(String[] args, int argIdx)
	{
		int paramIdx = argIdx + 1;
		int paramCount;
		// Consumes arguments until the next flag. For example, {"-c","a","b","-q"} with argIdx 0
		// gives "a b". A bare "-" also counts as a flag, giving an empty flag.
		for (paramCount = 0;
			 paramIdx + paramCount < args.Length
				 && getCanonicalFlag(args[paramIdx + paramCount]) == null;
				paramCount++) {;}
		// A flag that has no following argument is reported as an invalid option.
		if (paramCount == 0)
		{
			throw new SiteLibException(SiteLibException.INVALID_OPTION, args[argIdx]);
		}
		StringBuilder sb = new StringBuilder();
		for (int idx = paramIdx; idx < paramIdx + paramCount; idx++)
		{
			sb.Append(args[idx]);
			if (idx < paramIdx + paramCount - 1)
			{
				sb.Append(" ");
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// create a descriptor given an input command line string and an action
	/// environment.  Only options are recognized by this method.
	/// </summary>
	///
	/// <param name="args">
	/// list of command-line arguments to process
	/// </param>
	/// <param name="idx">
	/// index of this argument in command-line argument vector
	/// </param>
	/// <param name="actEnv">
	/// input action environment to dump converted options into
	/// </param>
	/// <returns>
	/// descriptor of operation requested, or null if no operation could
	/// be parsed from the input string.
	/// </returns>
	public virtual Option getOption(String[] args, int idx, ActionEnvironment actEnv)
	{
        SiteDefinitionFactory siteDefFactory =
            actEnv.getSiteDefFactory();

		Option option = null;
		String canonicalFlag = getCanonicalFlag(args[idx]);
		if (canonicalFlag == null)
		{
			return null;
		}
		if (String.Equals(canonicalFlag, FLAG_CREATE))
		{
			String siteDefStr = getParameter(args, idx);
			String siteAction = FLAG_CREATE;
			SiteDefinition siteDef =
				siteDefFactory.getSiteDefinition(siteDefStr, siteAction);
			option = new SiteOption(siteAction, siteDef);
			// Creating a site or giving a client CD makes the run non-interactive when the flag is
			// parsed, before actOn runs.
			actEnv.setInteractive(false);
		}
		else if (String.Equals(canonicalFlag, FLAG_CLIENT_CD))
		{
			String clientCDSrcPath = getParameter(args, idx);
			option = new ClientCDOption(clientCDSrcPath);
			actEnv.setInteractive(false);
		}
		else if (String.Equals(canonicalFlag, FLAG_LANGUAGE))
		{
			// The language takes effect immediately when parsed and returns no Option, so it is
			// not listed in Options.
			String lang = getParameter(args, idx);
			actEnv.setLanguage(lang);
            actEnv.setLanguageOnCLI(true);
		}
		else if (String.Equals(canonicalFlag, FLAG_QUIET))
		{
			option = new QuietOption();
		}
		else if (String.Equals(canonicalFlag, FLAG_LOG))
		{
			String logPath = getParameter(args, idx);
			if (!Util.getUtil().isValidFilePath(logPath))
			{
				throw new SiteLibException(SiteLibException.INVALID_FILE_PATH, logPath);
			}
			try
			{
				Logger.getLogger().setLogFile(logPath, false);
			}
			catch (IOException ioe)
			{
				// An unwritable log file produces a warning rather than failing the parse; the
				// path syntax was already checked above.
				Warner.getWarner().warn(actEnv, CANNOT_WRITE_LOG_FILE, logPath,
				                        ioe.getMessage());
			}
		}
		else if (String.Equals(canonicalFlag, FLAG_LOG_APPEND))
		{
			String logPath = getParameter(args, idx);
			if (!Util.getUtil().isValidFilePath(logPath))
			{
				throw new SiteLibException(SiteLibException.INVALID_FILE_PATH, logPath);
			}
			try
			{
				Logger.getLogger().setLogFile(logPath, true);
			}
			catch (IOException ioe)
			{
				Warner.getWarner().warn(actEnv, CANNOT_WRITE_LOG_FILE, logPath,
				                        ioe.getMessage());
			}
		}
		else if (String.Equals(canonicalFlag, FLAG_LOG_VERBOSE))
		{
			String logPath = getParameter(args, idx);
			if (!Util.getUtil().isValidFilePath(logPath))
			{
				throw new SiteLibException(SiteLibException.INVALID_FILE_PATH, logPath);
			}
			try
			{
				Logger.getLogger().setLogFile(logPath, false);
			}
			catch (IOException ioe)
			{
				Warner.getWarner().warn(actEnv, CANNOT_WRITE_LOG_FILE, logPath,
				                        ioe.getMessage());
			}
			// The verbose flags differ from -g and -G only by also raising the logging level to
			// INFO.
			Logger.getLogger().setMaxSeverity(MessageSeverity.INFO);
		}
		else if (String.Equals(canonicalFlag, FLAG_LOG_VERBOSE_APPEND))
		{
			String logPath = getParameter(args, idx);
			if (!Util.getUtil().isValidFilePath(logPath))
			{
				throw new SiteLibException(SiteLibException.INVALID_FILE_PATH, logPath);
			}
			try
			{
				Logger.getLogger().setLogFile(logPath, true);
			}
			catch (IOException ioe)
			{
				Warner.getWarner().warn(actEnv, CANNOT_WRITE_LOG_FILE, logPath,
				                        ioe.getMessage());
			}
			Logger.getLogger().setMaxSeverity(MessageSeverity.INFO);
		}
        else if (String.Equals(canonicalFlag, FLAG_LANGUAGE_PACK_LOCATIONS))
        {
            String locationsStr = getParameter(args, idx);
            java.util.List locations = PathListParser.parse(locationsStr);
            java.util.Iterator locationIter = locations.iterator();
            while (locationIter.hasNext())
            {
                String location = (String) locationIter.next();
                // Every path is checked before any is added, so one bad path adds none of them.
                if (!Util.getUtil().isValidFilePath(location))
                {
                    throw new SiteLibException(SiteLibException.INVALID_FILE_PATH,
                                               location);
                }
            }
            actEnv.addLanguagePackLocations(locations);
        }
		else
		{
			throw new SiteLibException(SiteLibException.INVALID_OPTION, args[idx]);
		}
		return option;
	}

	/// <summary>
	/// The second argument is a localization key that is resolved through the action environment
	/// when the warning is issued.
	/// </summary>
	public static readonly Warning2 CANNOT_WRITE_LOG_FILE =
		new Warning2("CANNOT_WRITE_LOG_FILE", "===cli.convert.cantWriteLogs");

}
}
