using System;
using System.Text;

using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.cli;

namespace com.obrotro.wi.install.cli
{
	/// <summary>
	/// Option Factory for the site installer command line.
	/// 
	/// Creates Options for these flags:
	///
	/// <pre>
	/// -h | -?                       Display the help text.
	/// -c SiteDefinitionString       Create a new site.
	/// -r SiteDefinitionString       Remove a site.
	/// -m | -n SiteDefinitionString  Modify a site.
	/// -u                            Uninstall all sites on this machine.
	/// -i                            Informational Mode. Dump all registered site info for this machine.
	/// -iis                          List the IIS web sites.
	/// -url IISLocation              Guess the URL of this location.
	/// -wep ExtraParameters          Write the extra parameters.
	/// -fromsetup                    Report errors and warnings to setup.
	/// </pre>
	/// </summary>
	public class NTOptionFactory : OptionFactory
	{
		public const System.String FLAG_FROM_SETUP = "fromsetup";
		public const System.String FLAG_INFO = "i";
        public const System.String FLAG_IIS_ENUM = "iis";
        public const System.String FLAG_MODIFY = "m";
        public const System.String FLAG_CHANGE = "n";
        public const System.String FLAG_REMOVE = "r";
        public const System.String FLAG_UNINSTALL = "u";
		public const System.String FLAG_URL_GUESS = "url";
        public const System.String FLAG_WRITE_EXTRA_PARAMETERS = "wep";
		
		public NTOptionFactory() : base()
		{
			// '/' starts a flag only where it doesn't start a path.
			flagPrefixes = System.IO.Path.DirectorySeparatorChar == '/' ? new String[]{"-"} : new String[]{"-","/"};
		}

		/// <summary>
		/// A null return means args[idx] isn't a flag. Flags may start with '-' or '/'.
		/// </summary>
		public override Option getOption(System.String[] args, int idx, ActionEnvironment actEnv)
		{
			SiteDefinitionFactory sdFactory = actEnv.getSiteDefFactory();
			Option retOption = null;
			System.String canonicalFlag = getCanonicalFlag(args[idx]);
			
			if (canonicalFlag == null)
			{
				return null;
			}

			// Create, modify/change and remove all read the next argument as the site definition
			// and turn off interactive mode.
			if (System.String.Equals(canonicalFlag,(System.String) "c"))
			{
				System.String sdStr = getParameter(args, idx);
				System.String siteType = "c";
				NTSiteDefinition ntSiteDef =  (NTSiteDefinition) sdFactory.getSiteDefinition(sdStr, siteType);
				// For create and modify, the destinations are checked against registered sites
				// while the options are being parsed, so a clash throws before any option runs.
				ntSiteDef.ensureSiteDestinationsAreValid();
				retOption = new SiteOption(siteType, ntSiteDef);
				actEnv.setInteractive(false);
			}
			else if (System.String.Equals(canonicalFlag, FLAG_FROM_SETUP))
			{
				// fromsetup returns no Option; it only swaps the global reporter and warner, so it
				// has to come before the errors it should report.
				com.obrotro.wi.install.ErrorReporter.setErrorReporter(new SetupErrorReporter());
				com.obrotro.wi.install.Warner.setWarner(new SetupWarner());
			}
			else if (System.String.Equals(canonicalFlag, (System.String) "h") || System.String.Equals(canonicalFlag, (System.String) "?"))
			{
				retOption = new NTHelpOption();
			}
			else if (System.String.Equals(canonicalFlag, FLAG_INFO))
			{
				retOption = new InfoOption();
			}
			else if (System.String.Equals(canonicalFlag, FLAG_IIS_ENUM))
			{
				retOption = new IISEnumOption();
			}
			else if (System.String.Equals(canonicalFlag, FLAG_MODIFY) || System.String.Equals(canonicalFlag, FLAG_CHANGE))
			{
				System.String sdStr = getParameter(args, idx);
				// The flag itself, "m" or "n", is passed on as the site definition type.
				System.String siteType = canonicalFlag;
				NTSiteDefinition ntSiteDef = (NTSiteDefinition) sdFactory.getSiteDefinition(sdStr, siteType);
				ntSiteDef.ensureSiteDestinationsAreValid();
				retOption = new SiteOption(siteType, ntSiteDef);
				actEnv.setInteractive(false);
			}
			else if (System.String.Equals(canonicalFlag, FLAG_REMOVE))
			{
				System.String sdStr = getParameter(args, idx);
				System.String siteType = FLAG_REMOVE;
				// Remove skips the destination check, since it needs no new location.
				SiteDefinition siteDef = sdFactory.getSiteDefinition(sdStr, siteType);
				retOption = new SiteOption(siteType, siteDef);
				actEnv.setInteractive(false);
			}
			else if (System.String.Equals(canonicalFlag, FLAG_UNINSTALL))
			{
				retOption = new UninstallOption();
			}
			else if (System.String.Equals(canonicalFlag, FLAG_URL_GUESS))
			{
				System.String siteLocStr = getParameter(args, idx);
				IISLocation siteLocation = new IISLocation(siteLocStr);
				retOption = new URLGuessOption(siteLocation);
			}
			else if (System.String.Equals(canonicalFlag, FLAG_WRITE_EXTRA_PARAMETERS))
			{
				// Everything after the option is taken as the extra parameters
				StringBuilder extraParamsSB = new StringBuilder();
				// Every remaining argument is joined with single spaces and bare "-" tokens are
				// dropped. Example: "-wep a - b" gives "a b". When a bare "-" is the last
				// argument, a trailing space is left behind.
				for (int i = idx + 1; i < args.Length; i++)
                {
					if (!System.String.Equals(args[i], "-"))
					{
						extraParamsSB.Append(args[i]);
						if (i < args.Length-1)
						{
							extraParamsSB.Append(" ");
						}
					}
				}
				retOption = new WriteExtraParametersOption(extraParamsSB.ToString());
			}
			else
			{
				retOption = base.getOption(args, idx, actEnv);
			}
			
			return retOption;
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public override System.String ToString()
        {
            return base.ToString();
        }
	}
}
