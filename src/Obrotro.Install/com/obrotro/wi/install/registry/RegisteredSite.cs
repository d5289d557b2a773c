namespace com.obrotro.wi.install.registry {
	using System;
    

	using IISLocation = com.obrotro.wi.install.iis.IISLocation;
	using Logger = com.obrotro.wi.install.logging.Logger;
	using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;
	using VersionNumber = com.obrotro.wi.util.VersionNumber;
	using Version = com.obrotro.wi.Version;
	using SiteLibException = com.obrotro.wi.install.SiteLibException;
	using NTSiteLibException = com.obrotro.wi.install.NTSiteLibException;
	using com.ms.vjsharp.cor;
	
	/// <summary> A site that has been registered in the windows registry.  </summary>
	public class RegisteredSite
	{

		/// <summary>
		/// Value under a web site's key that names the path of its default site.
		/// </summary>
		private const System.String DEFAULT_SITE_VALNAME = "DefaultSite";
		private const System.String SITE_TYPE_VALNAME = "Type";
		
		private com.obrotro.wi.install.iis.IISLocation iisLoc;
		private System.String siteKeyName;
		private System.String rootSitesKeyName;
		private VersionNumber siteVersion;

		
		/// <summary> Constructs a registered site corresponding to this version of SiteLib
		/// </summary>
		/// <param name="iisLoc">Location in the metabase where the site is registered.
		/// </param>
		/// <exception cref="IllegalArgumentException">There is no site installed at the
		/// target location
		/// </exception>
		[JavaFlags(0)]
		[JavaThrownExceptions("1;java/lang/IllegalArgumentException;")]
		public RegisteredSite(IISLocation iisLoc):this(Version.getVersionNumber(), iisLoc)
		{
        }
        /// <summary> Constructs a registered site 
        /// </summary>
        /// <param name="version"> Version of the site
        /// </param>
        /// <param name="iisLoc">Location in the metabase where the site is registered.
        /// </param>
        /// <exception cref="IllegalArgumentException">There is no site installed at the
        /// target location
        /// </exception>
        [JavaFlags(0)]
        [JavaThrownExceptions("1;java/lang/IllegalArgumentException;")]
        public RegisteredSite(VersionNumber version, IISLocation iisLoc)
        {
            // The constructor throws unless a Type value is already registered at this location,
            // so every instance refers to an existing entry.
            if (version == null || iisLoc == null)
            {
                throw new java.lang.IllegalArgumentException("RegisteredSite cannot be constructed with null argument(s)");
            }

            this.iisLoc = iisLoc;
            this.siteVersion = version;

            // Example: version 4.5 with site "1" and path "Obrotro/XenApp" gives key
            // SOFTWARE\Obrotro\Web Interface\4.5\Sites\1\Obrotro/XenApp.
            this.rootSitesKeyName = "SOFTWARE\\Obrotro\\Web Interface" + "\\" + siteVersion.ToString() + "\\" + "Sites";
            this.siteKeyName = rootSitesKeyName + "\\" + iisLoc.getSite() + "\\" + iisLoc.getPath();

            System.String type = getSiteType();
            
            if (type == null)
            {
                throw new java.lang.IllegalArgumentException("No registered site at that location");
            }
        }
		
		/// <returns> Location of the site
		/// </returns>
		public virtual IISLocation getLocation()
		{
			return iisLoc;
		}
		
		/// <returns> the version of the site
		/// </returns>
		public virtual VersionNumber getVersion()
		{
			return siteVersion;
		}

		/// <returns> Site type
		/// </returns>
		public virtual System.String getSiteType()
		{
			System.String type = null;
			try
			{
				// Read on every call, so it reflects the registry at that moment, not at
				// construction.
				type = RegistryUtil.getValue(siteKeyName, SITE_TYPE_VALNAME);
			}
			catch (RegistryAccessException rae)
			{
				// Assume key or value doesn't exist
			}
			return type;
		}
		
		/// <returns> true if this is a WI Site
		/// </returns>
		public virtual bool isWI()
		{
			// Null-safe: a missing type gives false.
			bool isWI = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(getSiteType(), "WI");
            return isWI;
		}
		
		/// <returns> true if this is a PNA Site
		/// </returns>
		public virtual bool isPNA()
		{
			bool isPNA = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(getSiteType(), "PNA");
            return isPNA;
		}
		
		/// <returns> true if this is a Desktop Access Center Site
		/// </returns>
		public virtual bool isDAC()
		{
			bool isDAC = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(getSiteType(), "DAC");
            return isDAC;
		}
		
		/// <returns> true if this is a Management Console for MetaFrame Site
		/// </returns>
		public virtual bool isMCM()
		{
			bool isMCM = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(getSiteType(), "MCM");
            return isMCM;
		}

		/// <param name="siteLoc">Location of the site
		/// </param>
		/// <param name="siteType">Type of the site
		/// </param>
		/// <exception cref="SiteLibException">On error
		/// </exception>
		[JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		public static void  createSite(IISLocation siteLoc, System.String siteType)
		{
			// Writes under LM_SITES_SUBKEY, not under this instance's version-based key, so the
			// two line up only if that constant matches the current version's root.
			System.String keyName = RegistryUtil.LM_SITES_SUBKEY + "\\" + siteLoc.getSite()
					+ "\\" + siteLoc.getPath();
			try
			{
				RegistryUtil.setValue(keyName, SITE_TYPE_VALNAME, siteType);
			}
			catch (RegistryAccessException rae)
			{
				System.String errStr = "Unable to create site entry in registry";
				throw new SiteLibException(NTSiteLibException.CANNOT_UPDATE_REGISTRY, errStr);
			}
		}
		
		/// <returns> true if this site is configured as a default site
		/// </returns>
		public virtual bool isDefaultSite()
		{
			bool isDef = false;
			System.String def = null;
			try
			{
				def = RegistryUtil.getValue(rootSitesKeyName + "\\" + iisLoc.getSite(), DEFAULT_SITE_VALNAME);
			}
			catch (RegistryAccessException rae)
			{
				// Key or valname doesn't exist, so no default site
			}
			// Path comparison ignores case.
			if (def != null)
			isDef = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(def, iisLoc.getPath());
			return isDef;
		}
		
		/// <param name="add">should this site be the default site
		/// </param>
		/// <exception cref="SiteLibException">On error
		/// </exception>
		[JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		public virtual void  setDefaultSite(bool add)
		{
			// Removing the default-site value clears it for the whole web site, whichever path it
			// pointed to.
			System.String keyName = rootSitesKeyName + "\\" + iisLoc.getSite();
			try
			{
				if (add)
					RegistryUtil.setValue(keyName, DEFAULT_SITE_VALNAME, iisLoc.getPath());
				else
					RegistryUtil.deleteValue(keyName, DEFAULT_SITE_VALNAME);
			}
			catch (RegistryAccessException rae)
			{
				System.String errStr = "Unable to change default site";
				throw new SiteLibException(NTSiteLibException.CANNOT_UPDATE_REGISTRY, errStr);
			}
		}
		
		public virtual void  remove()
		{
			try
			{
                System.String keyName = rootSitesKeyName + "\\" + iisLoc.getSite();

                // Removes the Type value first, then the path subtree, and then the web site key
                // if it has no subkeys left.
                RegistryUtil.deleteValue(siteKeyName, SITE_TYPE_VALNAME);
				RegistryUtil.deleteSubKeyTree(keyName, iisLoc.getPath());
				// Remove the parent key too if no other sites are left under it
				if (RegistryUtil.getSubKeyCount(keyName) == 0)
				{
					RegistryUtil.deleteSubKeyTree(rootSitesKeyName, iisLoc.getSite());
				}
			}
			catch (RegistryAccessException rae)
			{
				// Failure is logged only; callers are not told the removal was incomplete.
				Logger.getLogger().log(java.lang.Class.FromType(typeof(RegisteredSite)), "Unable to remove registered site", MessageSeverity.WARNING);
			}
		}
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String  ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
