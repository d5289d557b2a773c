/*
 * Holds the parsed key/value map for one site definition and adds two checks to it. The first is
 * whether the requested changes can be applied without reinstalling the site. The second is
 * whether each destination IIS location clashes with an already registered site. Destination
 * checks read each prefix's Dest and Current entries and throw an `NTSiteLibException` at the
 * first conflict found.
 */
using System;
using System.Collections;
using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.registry;

namespace com.obrotro.wi.install.cli
{
	/// <summary>
	/// represents a required change or changes to be made to the target machine.
	/// A siteDefinition has directives with the following format DESTINATIONTYPE+ACTION+FIELD.
	/// DESTINATIONTYPE  +ACTION +FIELD
	/// Dest             +Web    +VRoot
	/// Current          +FSPath +VDir
	/// Dest             +ApplyChangesURL=0
	/// Dest             +BootstrapConfFile
	/// Dest             +ConfFile
	/// Current          +database
	/// </summary>
	public class NTSiteDefinition: SiteDefinition
	{
		public const String FIELDSF_DEST = "Dest";
		public const String FIELDSF_CURRENT = "Current";
		public const String FIELDSF_ACURL = "ApplyChangesURL";
		public const String FIELDSF_DEST_FSPATH = "DestFSPath";
		public const String FIELDSF_CURRENT_FSPATH = "CurrentFSPath";
		public const String FIELDSF_OLD_BOOTSTRAP_CONF_PATH = "OldBootstrapConfPath";
		public const String FIELDSF_OLD_CONF_PATH = "OldConfPath";
		public const String FIELDSF_BACKUP_CONF_PATH = "BackupConfPath";
        public const String FIELD_OLD_MCM_WEBCONFIG_PATH = "OldMCMWebConfigPath";
        public const String FIELD_OLD_PNA_CONF_PATH = "OldPNAConfPath";
        public const String FIELD_UPGRADE_CODE = "UpgradeCode";
        public const String FIELD_UPGRADE_FROM_VERSION_MAJOR = "UpgradeFromVersionMajor";
        public const String FIELD_UPGRADE_FROM_VERSION_MINOR = "UpgradeFromVersionMinor";
        public const String FIELD_WI_DEFAULT_SITE = "WIDefaultSite";
		
		/// <summary>
		/// Keys that count as in-place changes. `requiresSiteReinstall` compares map keys against
		/// this list ignoring case.
		/// </summary>
		private static readonly System.String[] CHANGE_FIELDS = 
		{
            SiteDefinition.FIELD_COMPONENTS,
            SiteDefinition.FIELD_REVERT,
            SiteDefinition.FIELD_UPDATE,
            NTSiteDefinition.FIELD_OLD_MCM_WEBCONFIG_PATH,
            NTSiteDefinition.FIELD_OLD_PNA_CONF_PATH,
            NTSiteDefinition.FIELD_UPGRADE_CODE,
            NTSiteDefinition.FIELD_UPGRADE_FROM_VERSION_MAJOR,
            NTSiteDefinition.FIELD_UPGRADE_FROM_VERSION_MINOR,
            NTSiteDefinition.FIELD_WI_DEFAULT_SITE
		};
		
		public NTSiteDefinition(java.util.Map siteDefMap): base(siteDefMap)
		{
		}
		
		/// <summary>
		/// Returns true as soon as any map key is missing from `CHANGE_FIELDS`. An empty map, or
		/// one holding only keys such as UpgradeCode and WIDefaultSite, gives false.
		/// </summary>
		public virtual bool requiresSiteReinstall()
		{
			System.Collections.IEnumerator iter = siteDefMap.keySet().GetEnumerator();
			while (iter.MoveNext())
			{
				System.String fieldStr = (System.String) iter.Current;
				
				bool matchedChange = false;
				for (int i = 0; i < CHANGE_FIELDS.Length; i++)
				{
					if (System.String.Compare(fieldStr, CHANGE_FIELDS[i],true) == 0)
					{
						matchedChange = true;
						break;
					}
				}
				
				if (!matchedChange)
				{
					return true;
				}
			}
			
			return false;
		}
        
		public virtual void ensureSiteDestinationsAreValid()
		{
			
			// For a prefix P, the keys read are P+"Dest" and P+"Current". Prefixes without a
			// destination are skipped, and a missing current location is passed on as null.
			for (int i = 0; i < FIELDPREFIXES.Length; i++)
			{
				
				IISLocation destLoc = (IISLocation)get((FIELDPREFIXES[i] + FIELDSF_DEST));
				IISLocation currentLoc = (IISLocation)get((FIELDPREFIXES[i] + FIELDSF_CURRENT));
				
				if (destLoc != null)
				{
					ensureSiteDestinationIsValid(destLoc, currentLoc);
				}
			}
		}

		public virtual void ensureSiteDestinationIsValid(IISLocation destLoc, IISLocation currentLoc)
		{
			System.Collections.IEnumerator iter = RegistryUtil.getAllRegisteredSites().GetEnumerator();
			while (iter.MoveNext())
			{
				RegisteredSite curRegSite = (RegisteredSite) iter.Current;
				IISLocation curLocation = curRegSite.getLocation();
				// The site's own current location is skipped, so changing a site in place does not
				// conflict with itself. With a null current location, every registered site is
				// checked.
				if ((currentLoc == null) || ( !currentLoc.Equals(curLocation)))
				{
					if (destLoc.Equals(curLocation))
					{
						// Exact equality is tested before `infringesUpon`, so an identical
						// location always reports `SITE_ALREADY_EXISTS` rather than
						// `SITE_WITHIN_SITE_ERROR`.
						throw new NTSiteLibException(NTSiteLibException.SITE_ALREADY_EXISTS, curLocation.ToString());
					}
					else if (destLoc.infringesUpon(curLocation))
					{
						throw new NTSiteLibException(NTSiteLibException.SITE_WITHIN_SITE_ERROR, curLocation.ToString());
					}
				}
			}
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public override object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
	}
}
