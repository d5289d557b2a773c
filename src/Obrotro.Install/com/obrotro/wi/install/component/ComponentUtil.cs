using System;
using System.IO;
using System.Collections;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.file;
using com.obrotro.wi.install.languagePack;
using com.obrotro.wi.install.site;

namespace com.obrotro.wi.install.component
{
	/// <summary>
	/// Builds a site's configuration files from templates. Subclasses decide where the files live
	/// and how the site ID root is made.
	/// </summary>
	public abstract class ComponentUtil
	{
		public ComponentProcessor cProc;
		//cache the SiteIDRoot
		private System.String chosenSiteIDRoot = null;
		
		/// <summary> Constructor
		/// 
		/// </summary>
		public ComponentUtil(ComponentProcessor cProc)
		{
			this.cProc = cProc;
		}
		
		/// <summary> Generates a 128-bit hex string
		/// 
		/// </summary>
		public virtual System.String get128BitNumericID()
		{
			
			System.Random randomGenerator = new System.Random();
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			for (int i = 0; i < 32; i++)
			{
				// Each pass keeps only the low 4 bits, giving one hex digit from 0 to f, so 32
				// digits make 128 bits. System.Random is not a cryptographic generator.
				buffer.Append(java.lang.Integer.toString((int)(((System.UInt32) (randomGenerator.Next())) & 15), 16));
			}
			return buffer.ToString();
		}
		
		/// <summary>
		/// Generates/fetches the Site ID Root part of the ".vfolder" cookie path.
		/// This implementation returns a string containing 128 bits of hex text.
		/// 
		/// </summary>
		/// <returns>a ".vfolder" cookie path
		/// </returns>
		/// <throws>  SiteLibException </throws>
		public virtual System.String getSiteIDRoot()
		{
			// The root is generated once per instance and then reused. bootstrap.conf and any
			// later caller therefore see the same ID.
			if (chosenSiteIDRoot == null)
			{
				chosenSiteIDRoot = generateSiteIDRoot();
			}
			return chosenSiteIDRoot;
		}
		
		public abstract System.String generateSiteIDRoot();
		
		/// <summary> Retrieves the directory that holds bootstrap.conf.</summary>
		public abstract System.String getBootstrapConfLocation();
		
		/// <summary> Retrieves the directory that holds WebInterface.conf.</summary>
		public abstract System.String getWIConfLocation();
		
		/// <summary> Retrieves the directory that holds the HTML files to localize.</summary>
		public abstract System.String getHtmlLocation();
		
		/// <summary> Retrieves the directory that holds the local configuration.</summary>
		public abstract System.String getLocalConfLocation();
		
		/* ------------------------- bootstrap.conf ---------------------------- */
		
		/// <summary> Customizes the config file specifically for this web interface system.
		/// This method uses the existing one in the file system as the source
		/// and generates the customized config file.
		/// The customized file is generated in the same directory.
		/// </summary>
		/// <throws>  SiteLibException </throws>
		public virtual void  customizeBootstrapConf(ActionEnvironment actEnv)
		{
			
			SiteDefinition siteDef = cProc.getSiteDef();
			
			System.String confFileDirName = getBootstrapConfLocation();
			
			System.String confFileName = "WebInterface.conf";
			// Initialize the authentication point
			System.String onlyAuthPointStr = "";
			// Initialize the Compatibility level for Secure Gateway Authentication
			System.String sgAuthCompatMode = "";
			// Initiialize ADFS Auth Type
			System.String sgADFSMethodStr = "";
			// Initialize the AG Prompt at Logon setting
			System.String onlyAGPromptPasswordStr = "";
			// Initialize the AGE authentication service URL
			System.String onlyAGAuthServiceURL = "";
			
			// Set authentication point as part of bootstrap.conf
			AuthPoint authPoint = (AuthPoint) siteDef.get("AuthenticationPoint");
			// A missing authentication point or a null field leaves the matching token empty, so
			// the template line becomes blank.
			if (authPoint != null)
			{
				if (authPoint.getAuthPointType() != null)
				{
					onlyAuthPointStr = "AuthenticationPoint" + "=" + authPoint.getAuthPointType();
				}
				if (authPoint.getAGPromptPassword() != null)
				{
					onlyAGPromptPasswordStr = "AGPromptPassword" + "=" + authPoint.getAGPromptPassword();
				}
			}
			// If there is no AGE service url field in the sitedef, keep an empty string so that
			// it is stil backwards compatable.
			
			if (siteDef.getString("AGEWebServiceURL") != null)
				{
				onlyAGAuthServiceURL = "AGAuthServiceURL" + "=" + siteDef.getString("AGEWebServiceURL");
			}
			
			// customize the bootstrap.conf
			System.String htmlCustTokenFilePath = confFileDirName + System.IO.Path.DirectorySeparatorChar + "bootstrap.conf.default";
			// Reads bootstrap.conf.default and writes bootstrap.conf in the same directory. Tokens
			// missing from the template have no effect.
			FileCustomization[] fileCustomizations = new FileCustomization[]
			{
				new TokenSubstitution("[CONFIG_LOCATION]", confFileName),
				new TokenSubstitution("[SITE_ID_ROOT]", getSiteIDRoot()),
				new TokenSubstitution("[SITE_NAME]", siteDef.getString("SiteName")),
				new TokenSubstitution("[DEFAULT_LOCALE]", actEnv.getLanguage()),
				new TokenSubstitution("[AUTH_POINT]", onlyAuthPointStr),
				new TokenSubstitution("[AG_SSO_TYPE]", sgAuthCompatMode),
				new TokenSubstitution("[AG_SSO_ADFS_METHOD]", sgADFSMethodStr),
				new TokenSubstitution("[AG_PROMPT_PASSWORD]", onlyAGPromptPasswordStr),
				new TokenSubstitution("[AG_AUTH_SERVICE_URL]", onlyAGAuthServiceURL)
			};
			
			System.String htmlCustConfFilePath = confFileDirName + System.IO.Path.DirectorySeparatorChar + "bootstrap.conf";
			
			FileCustomizer custom1 = new FileCustomizer(htmlCustTokenFilePath, htmlCustConfFilePath, "UTF8", "UTF8", fileCustomizations);
			try
			{
				custom1.customize();
			}
			catch (java.io.IOException ioe)
			{
				// The IOException is wrapped, so callers see only SiteLibException and the
				// original message is kept.
				throw new SiteLibException(SiteLibException.CUSTOMIZATION_FAILED, confFileDirName + System.IO.Path.DirectorySeparatorChar + "bootstrap.conf", ioe.getMessage());
			}
		}
		
		/* ------------------------- WebInterface.conf ------------------------- */
		
		/// <summary> Customizes the file specifically for this web interface system.
		/// This method uses the existing one in the file system as the source and generates the customized WebInterface.conf file
		/// in the same directory
		/// </summary>
		/// <throws>  SiteLibException </throws>
		public virtual void  customizeWebInterfaceConf()
		{
			SiteDefinition siteDef = cProc.getSiteDef();
			System.Collections.ArrayList fileCustomizations = new System.Collections.ArrayList();
			
			// The farm, authentication and access lists are collected first. Any of them throws if
			// its site definition entry is missing.
			fileCustomizations.AddRange(getFarmCustomizations());
			fileCustomizations.AddRange(getAuthCustomizations());
			fileCustomizations.AddRange(getAppAccessCustomizations());
			
			// PasswordChanges
			String passwordChange = "Never";   // This is the default value
			
			// If AllowUserPasswordChange is absent, the value defaults to "Never".
			String tempPwdSet = (String) siteDef.getString("AllowUserPasswordChange");
			if (tempPwdSet != null)
				passwordChange = tempPwdSet;
			
			fileCustomizations.Add(new TokenSubstitution("[USER_PASSWORD_CHANGE_OPTION]", passwordChange));
			
			// ClientInterface mode
			fileCustomizations.Add(new TokenSubstitution("[USER_INTERFACE_MODE]", "Simple"));
			
			// Branding
			String branding = "Applications";   // This is the default value
			
			String tempBranding = siteDef.getString("UIBranding");
			if (tempBranding != null)
				branding = tempBranding;
			
			fileCustomizations.Add(new TokenSubstitution("[USER_INTERFACE_BRANDING]", branding));
			
			System.String webInterFileDefault = getWIConfLocation() + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf" + ".default";
			System.String webInterFileExist = getWIConfLocation() + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf";
			
			FileCustomizer custom2 = new FileCustomizer(webInterFileDefault, webInterFileExist, "UTF8", "UTF8", (FileCustomization[])fileCustomizations.ToArray(typeof(FileCustomization)));
			try
			{
				custom2.customize();
			}
			catch (java.io.IOException ioe)
			{
				throw new SiteLibException(SiteLibException.CUSTOMIZATION_FAILED, getWIConfLocation() + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf", ioe.getMessage());
			}
		}
		
		private System.Collections.ArrayList getFarmCustomizations()
		{	
			SiteDefinition siteDef = cProc.getSiteDef();
			
			// XMLService must be present and be a ServiceSource. A null value throws a
			// NullReferenceException when getServices is called.
			ServiceSource farm = (ServiceSource) siteDef.get("XMLService");
			
			System.Text.StringBuilder servicesList = new System.Text.StringBuilder();
			System.Collections.IEnumerator e = farm.getServices().GetEnumerator();
			bool hasNext = e.MoveNext();
			while (hasNext)
			{
				servicesList.Append((System.String)e.Current);
				hasNext = e.MoveNext();
				if (hasNext)
					servicesList.Append(",");
			}
			
			// fields
			System.Collections.ArrayList fileCustomizations = new System.Collections.ArrayList();
			fileCustomizations.Add(new TokenSubstitution("[XML_SERVICE]", servicesList.ToString()));
			fileCustomizations.Add(new TokenSubstitution("[XML_SERVICE_PORT]", System.Convert.ToString(farm.getServicePort())));
			fileCustomizations.Add(new TokenSubstitution("[XML_SERVICE_PROTOCOL]", farm.getTransportType()));
			fileCustomizations.Add(new TokenSubstitution("[XML_SERVICE_SSL_PORT]", System.Convert.ToString(farm.getSslRelayPort())));
			fileCustomizations.Add(new TokenSubstitution("[FARM_NAME]", siteDef.getString("FarmName")));
			return fileCustomizations;
		}
		
		private System.Collections.ArrayList getAuthCustomizations()
		{
			SiteDefinition siteDef = cProc.getSiteDef();
			// The placeholder text keeps the generated file readable when no URL is given. The AGE
			// lines stay commented out unless a URL exists or the point is AccessGateway.
			System.String ageWebServiceURL = "[URL for the Obrotro Access Gateway Enterprise web service]"; // Default to some setting so its easily identifiable
			System.String ageComment = "# "; // Default to commented out
			System.String authComment = "# "; // Default to commented out
			System.String defaultAuthMethod = "Explicit"; // Default to explicit
			
			if (siteDef.getString("AGEWebServiceURL") != null)
			{
				ageWebServiceURL = siteDef.getString("AGEWebServiceURL");
				ageComment = ""; // no comment
			}
			System.String iisAuthPoint = "WebInterface";
			System.String ageAGPromptPassword = "";
			AuthPoint authPoint = (AuthPoint) siteDef.get("AuthenticationPoint");
			if (authPoint != null)
			{
				if (authPoint.getAuthPointType() != null)
				{
					iisAuthPoint = authPoint.getAuthPointType();
				}
				if (authPoint.getAGPromptPassword() != null)
				{
					ageAGPromptPassword = authPoint.getAGPromptPassword();
				}
			}
			
			// When the point is AccessGateway, the AGE lines are uncommented even without a URL,
			// and they then carry the placeholder text.
			if (String.Compare(iisAuthPoint, "AccessGateway", StringComparison.OrdinalIgnoreCase) == 0)
			{
				ageComment = "";
			}
			
			// The authentication lines are uncommented only when the point is WebInterface. Any
			// other type, including ADFS, leaves them commented out.
			if (String.Compare(iisAuthPoint, "WebInterface", StringComparison.OrdinalIgnoreCase) == 0)
			{
				authComment = "";
			}
			
			System.Collections.ArrayList fileCustomizations = new System.Collections.ArrayList();
			fileCustomizations.Add(new TokenSubstitution("[AGE_WEB_SERVICE_URL]", ageWebServiceURL));
			fileCustomizations.Add(new TokenSubstitution("[AGE_COMMENT]", ageComment));
			fileCustomizations.Add(new TokenSubstitution("[AUTH_COMMENT]", authComment));
			fileCustomizations.Add(new TokenSubstitution("[DEFAULT_AUTH_METHOD]", defaultAuthMethod));
			fileCustomizations.Add(new TokenSubstitution("[AUTH_POINT]", iisAuthPoint));
			fileCustomizations.Add(new TokenSubstitution("[AG_PROMPT_PASSWORD]", ageAGPromptPassword));
			return fileCustomizations;
		}
		
		private System.Collections.ArrayList getAppAccessCustomizations()
		{
			
			SiteDefinition siteDef = cProc.getSiteDef();
			
			System.String appAccessMethods = "";
			// AppAccessMethods must be present as a list of strings, joined like "a,b". A null list
			// throws.
			java.util.List appAccessList = (java.util.List) siteDef.get("AppAccessMethods");
			
			System.Collections.IEnumerator e = appAccessList.GetEnumerator();
			bool hasNext = e.MoveNext();
			while (hasNext)
			{
				appAccessMethods += (System.String)e.Current;
				hasNext = e.MoveNext();
				if (hasNext)
					appAccessMethods += ",";
			}
			
			// fields
			System.Collections.ArrayList fileCustomizations = new System.Collections.ArrayList();
			fileCustomizations.Add(new TokenSubstitution("[APP_ACCESS_METHODS]", appAccessMethods));
			return fileCustomizations;
		}		
		
		/// <summary> Localize the HTML files
		/// This method takes any *.html.default file in the configuration directory and localizes it.
		/// The resulting file replaces the *.html.default by the *.html file.
		/// </summary>
		/// <throws>  SiteLibException </throws>
		public virtual void  localizeHtml(ActionEnvironment actEnv)
		{
			java.io.File confFilesDir = new java.io.File(getHtmlLocation());
			System.String[] htmlFilesArray = confFilesDir.list(new HtmlDefaultFileFilter(this));
			
			// list returns null when the directory cannot be read; in that case nothing is
			// localized and no error is raised.
			if (htmlFilesArray != null)
			{
				for (int i = 0; i < htmlFilesArray.Length; i++)
				{
					// Removes the ".default" suffix. For example, "login.html.default" becomes
					// "login.html" in the same directory.
					System.String htmlFile = confFilesDir.getAbsolutePath() + System.IO.Path.DirectorySeparatorChar + htmlFilesArray[i].Substring(0, htmlFilesArray[i].Length - ".default".Length);
					// localize the html files
					localizeHtmlFile(actEnv, confFilesDir.getAbsolutePath() + System.IO.Path.DirectorySeparatorChar + htmlFilesArray[i], htmlFile);
				}
			}
		}
		
		/// <summary> Localize the specified HTML files
		/// This method takes any *.html.default file in the configuration directory and localizes it.
		/// The resulting file replaces the *.html.default by the *.html file.
		/// 
		/// </summary>
		/// <param name="htmlDefaultFile">the default html file name
		/// </param>
		/// <param name="htmlFile">the final html file which is created after customizations
		/// </param>
		/// <throws>  SiteLibException </throws>
		public virtual void  localizeHtmlFile(ActionEnvironment actEnv, System.String htmlDefaultFile, System.String htmlFile)
		{
			
			FileCustomization[] custTokenFiles;
			FileCustomizer custom;
			try
			{
				// Each HTML file uses the htmlToken.txt file from the selected language pack. The
				// language pack error is wrapped like the IO errors.
				custTokenFiles = new FileCustomization[]{new PredefinedSubstitution(actEnv.getSelectedLanguagePackInstallFile("tokens" + System.IO.Path.DirectorySeparatorChar + "htmlToken.txt").getInputStream(), "UTF8")};
				custom = new FileCustomizer(htmlDefaultFile, htmlFile, "UTF8", "UTF8", custTokenFiles);
				custom.customize();
			}
			catch (java.io.IOException ioe)
			{
				throw new SiteLibException(SiteLibException.CUSTOMIZATION_FAILED, htmlFile, ioe.getMessage());
			}
			catch (LanguagePackException e4)
			{
				throw new SiteLibException(SiteLibException.CUSTOMIZATION_FAILED, htmlFile, e4.Message);
			}
		}
		
		/// <summary> Process any component specific functionality
		/// Methods which extend the component utility can implement this method
		/// to perform any additional required functionality that can't be implemented by
		/// the common process() method
		/// 
		/// </summary>
		/// <param name="actEnv">particulars of the current installation
		/// </param>
		/// <param name="siteProc">the site processor responsible for the web interface deployment
		/// </param>
		/// <throws>  SiteLibException </throws>
		public abstract void  process(ActionEnvironment actEnv, SiteProcessor siteProc);
		
		/// <summary> The HTML Default filter.
		/// This implements the java FilenameFilter to specify a file name format.
		/// Classes which are application specific should extend this class and override the accept method.
		/// </summary>
		public class HtmlDefaultFileFilter : java.io.FilenameFilter
		{
			
			private ComponentUtil enclosingInstance;
			
			/// <summary> Constructor.</summary>
			public HtmlDefaultFileFilter(ComponentUtil enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			/// <summary>Check for *.html.default and *.htm.default files in the specified dir.</summary>
			public virtual bool accept(java.io.File dir, System.String name)
			{
				// The match ignores case, so "Index.HTML.default" is accepted.
				return name.ToLower().EndsWith(".html.default") || name.ToLower().EndsWith(".htm.default")?true:false;
			}
		}
	}
}
