/*
 * Builds the set of enabled Java client packages from the client deployment configuration and
 * optional user preferences, then turns that set into a comma-separated archive list and an entry
 * class name. The constructor picks one source: user packages (minus admin-only ones) plus
 * admin-only packages from the admin list, a fixed default of three packages, or the admin list
 * alone. setPackageEnabled and setUseSeamless can change state afterwards, and getArchives and
 * getCode read it fresh on each call.
 */
using com.obrotro.wi.config;
using com.obrotro.wi.types;
using java.util;

namespace com.obrotro.wi.ui
{
/// <summary>This is a UI class used by the thinwire clients to manage 
/// the display and selection of JICA packages.
/// </summary>
public class JICAPackages
{
	/// <summary>
	/// Holds JavaPackage values; being a set, adding a package twice leaves it unchanged.
	/// </summary>
	private java.util.Set enabledPackages;
	/// <summary>
	/// Starts false; when true, getCode returns the connection-center class and getPackages appends
	/// the seamless archive.
	/// </summary>
	private bool useSeamless;
	
	private static readonly System.String JICA_CORE = "JICA-core";
	private static readonly System.String JICA_AUDIO = "JICA-audio";
	private static readonly System.String JICA_CDM = "JICA-cdm";
	private static readonly System.String JICA_CLIPBOARD = "JICA-clipboard";
	private static readonly System.String JICA_CONFIG_UI = "JICA-config";
	private static readonly System.String JICA_PRINTER_MAPPING = "JICA-printer";
	private static readonly System.String JICA_SECURE_ICA = "JICA-sica";
	private static readonly System.String JICA_ZERO_LATENCY = "JICA-zlc";
	private static readonly System.String JICA_SSL = "ssl";
	private static readonly System.String JICA_SEAMLESS = "JICA-seamless";
	private static readonly System.String JICA_CRYPTOJ = "cryptoj";
	
	/// <summary>
	/// Appended to each base name in getPackages, so "JICA-core" becomes "JICA-coreN.jar".
	/// </summary>
	private static readonly System.String ARCHIVE_SUFFIX = "N.jar";
	private static readonly System.String CABINET_SUFFIX = "M.cab";
	
	private static readonly System.String CLASS_CONN_CENTER = "com.obrotro.ConnectionCenter";
	private static readonly System.String CLASS_JICA = "com.obrotro.JICA";
	
	public JICAPackages(ClientDeploymentConfiguration cdc)
		: this(cdc, null)
	{
  }
	
	public JICAPackages(ClientDeploymentConfiguration cdc, UserPreferences userPrefs)
	{
    enabledPackages = new java.util.HashSet();
    useSeamless = false;
		
    // The configuration is needed to choose any packages, so construction stops here rather than
    // leaving an empty set.
    if (cdc == null)
		{
      throw new java.lang.IllegalArgumentException("Client config is required");
    }
		
    java.util.List adminPackages = null;
    java.util.Set userPackages = null;
		
    //Convert the package enumeration type to a more usable java list
    if (cdc.getJavaClientConfig() != null)
		{
      adminPackages = cdc.getJavaClientConfig().getSelectedPackages();
    }
		
    if (userPrefs != null)
		{
      userPackages = userPrefs.getJavaClientPackages();
    }
		
		// User packages are used only when the configuration allows customizing and the
		// preferences returned a set; a null userPrefs always falls through to the admin branches.
		var useUserPackages = (cdc.getAllowCustomizeJavaPackages() && userPackages != null) ? 1 : 0;
		
    var allowUserCustomization = useUserPackages != 0;
		
    if (allowUserCustomization)
    {
      setCommonPackages(userPackages);
      // Admin-only packages come from the admin list even here, because setCommonPackages skipped
      // them in the user set.
      setAdminOnlyPackages(adminPackages);
    }
    else if (adminPackages == null || adminPackages.size() == 0)
		{
      //If we don't have a config setup, or it's blank, set defaults.
      setDefaultPackages();
    }
    else
		{
      // The same list passes through both filters, which together enable every package in it.
      setCommonPackages(adminPackages);
      setAdminOnlyPackages(adminPackages);
    }
  }
	
	public virtual System.String getArchives()
	{
    return this.getPackages();
  }
	
	public virtual System.String getCode()
	{
    return !useSeamless ? CLASS_JICA : CLASS_CONN_CENTER;
  }
	
	public virtual bool isPackageEnabled(JavaPackage jp)
	{
    return enabledPackages.contains(jp);
  }
	
	public virtual void setPackageEnabled(JavaPackage jp, bool enable)
	{
    if (enable)
		{
      if (!enabledPackages.contains(jp))
			{
        enabledPackages.add(jp);
      }
    }
    else if (enabledPackages.contains(jp))
		{
      enabledPackages.remove(jp);
    }
  }
	
	public virtual bool getUseSeamless()
	{
    return useSeamless;
  }
	
	public virtual void  setUseSeamless(bool b)
	{
    useSeamless = b;
  }
	
	/// <summary>
	/// The core archive always comes first, then the others in this fixed order. With CONFIG_UI and
	/// SECURE_ICA enabled and seamless off the result is
	/// "JICA-coreN.jar,JICA-configN.jar,JICA-sicaN.jar,cryptojN.jar".
	/// </summary>
	private System.String getPackages()
	{
    var msiArchives = false;
		
    var archives = JICA_CORE + ARCHIVE_SUFFIX;
		
    if (enabledPackages.contains(JavaPackage.AUDIO))
		{
      archives = archives + "," + JICA_AUDIO + ARCHIVE_SUFFIX;
    }
		
    if (enabledPackages.contains(JavaPackage.CLIENT_DRIVE_MAPPING))
		{
      archives = archives + "," + JICA_CDM + ARCHIVE_SUFFIX;
    }
		
    if (enabledPackages.contains(JavaPackage.CLIPBOARD))
		{
      archives = archives + "," + JICA_CLIPBOARD + ARCHIVE_SUFFIX;
    }
		
    if (enabledPackages.contains(JavaPackage.CONFIG_UI))
		{
      archives = archives + "," + JICA_CONFIG_UI + ARCHIVE_SUFFIX;
    }
		
    if (enabledPackages.contains(JavaPackage.PRINTER_MAPPING))
		{
      archives = archives + "," + JICA_PRINTER_MAPPING + ARCHIVE_SUFFIX;
    }
		
    if (enabledPackages.contains(JavaPackage.ZERO_LATENCY))
		{
      archives = archives + "," + JICA_ZERO_LATENCY + ARCHIVE_SUFFIX;
    }
		
    if (enabledPackages.contains(JavaPackage.SSL))
		{
      archives = archives + "," + JICA_SSL + ARCHIVE_SUFFIX;
    }
		
    if (enabledPackages.contains(JavaPackage.SECURE_ICA))
		{
      archives = archives + "," + JICA_SECURE_ICA + ARCHIVE_SUFFIX;
      // Marks that the cryptoj archive must be added; it is appended last, after the seamless one.
      msiArchives = true;
    }
		
    if (useSeamless)
		{
      archives = archives + "," + JICA_SEAMLESS + ARCHIVE_SUFFIX;
    }
		
    if (msiArchives)
		{
      archives = archives + "," + JICA_CRYPTOJ + ARCHIVE_SUFFIX;
    }
		
    return archives;
  }
	
	/// <summary>
	/// Adds every element of p except the admin-only packages; a null p adds nothing, and each
	/// element must be a JavaPackage or the cast fails.
	/// </summary>
	private void setCommonPackages(Collection p)
	{
		
    if (p != null)
		{
      var i = p.iterator();
			
      while (i.hasNext())
			{
        var jp = (JavaPackage) i.next();
				
        if (!this.isAdminOnly(jp) && !enabledPackages.contains(jp))
				{
          enabledPackages.add(jp);
        }
      }
    }
  }
	
	private void setAdminOnlyPackages(Collection p)
	{
		
    if (p != null)
		{
      var i = p.iterator();
			
      while (i.hasNext())
			{
        var jp = (JavaPackage) i.next();
				
        if (this.isAdminOnly(jp) && !enabledPackages.contains(jp))
				{
          enabledPackages.add(jp);
        }
      }
    }
  }
	
	/// <summary>
	/// Reached only when there is no admin list or it is empty and user packages are not used;
	/// seamless stays off.
	/// </summary>
	private void  setDefaultPackages()
	{
    enabledPackages.add(JavaPackage.CONFIG_UI);
    enabledPackages.add(JavaPackage.PRINTER_MAPPING);
    enabledPackages.add(JavaPackage.SECURE_ICA);
  }
	
	/// <summary>
	/// Only SECURE_ICA and SSL count as admin-only, so only these two are kept out of a
	/// user-supplied set.
	/// </summary>
	private bool isAdminOnly(JavaPackage jp)
	{
    var adminOnly = (jp == JavaPackage.SECURE_ICA || jp == JavaPackage.SSL) ? 1 : 0;
		
    return adminOnly != 0;
  }
}
}
