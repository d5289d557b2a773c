namespace com.obrotro.wi.install
{
	using System;
	using System.Security;
	using System.Security.Principal;
	using System.Windows.Forms;
	
	
	using System.Reflection;
	
	using System.ComponentModel;
	
	
	using System.Resources;
	
	using System.Text;
	
	
	using com.obrotro.wi.install.cli;
	using com.obrotro.wi.install.languagePack;
	using com.obrotro.wi.install.logging;
	
	using com.obrotro.wi.install.registry;
	
	
	using com.ms.vjsharp.cor;

	
	
	/// <summary>
	/// Action environment for Windows installs: adds installed language packs, a set of IIS sites
	/// awaiting restart, and the state of an Administration Console launch.
	/// </summary>
	public class NTActionEnvironment : ActionEnvironment
	{
		[JavaFlags(0)]
		public bool searchForInstalledLangPacks;
		private bool configuredInInstallConfig;
		private java.util.Set iisSitesToRestart;
		private bool runningFromASC;
		private System.Object[] ascObjects;
		
		public NTActionEnvironment(OptionFactory optionFactory, SiteDefinitionFactory siteDefFactory, java.lang.Class siteProcClass):base(optionFactory, siteDefFactory, siteProcClass)
		{
			searchForInstalledLangPacks = true;
			// Computed once at construction, so later changes to the configured language are not
			// reflected in languageInInstallLanguageConf().
			configuredInInstallConfig = (getConfiguredLanguage() != null);
			iisSitesToRestart = new java.util.HashSet();
			runningFromASC = false;
			ascObjects = null;
		}
		
		/// <summary>
		/// Copy constructor: flags are copied, but the restart set starts empty and the console
		/// objects are null, so neither is shared with the source.
		/// </summary>
		public NTActionEnvironment(NTActionEnvironment ntActEnv):base(ntActEnv)
		{
			searchForInstalledLangPacks = true;
			configuredInInstallConfig = (getConfiguredLanguage() != null);
			iisSitesToRestart = new java.util.HashSet();
			runningFromASC = false;
			ascObjects = null;
			
			// These assignments overwrite the defaults set just above; the defaults only matter
			// for fields not copied here.
			searchForInstalledLangPacks = ntActEnv.searchForInstalledLangPacks;
			configuredInInstallConfig = ntActEnv.configuredInInstallConfig;
			runningFromASC = ntActEnv.runningFromASC;
		}
		
		/// <returns> the default language to be used by the action. If WI is installed,
		/// this will be the WI default language configured in install.conf; if not, it will
		/// be the default language specified in ActionEnvironment
		/// </returns>
		[JavaFlags(0)]
		override public System.String  getPlatformDefaultLanguage()
		{
            // A configured language takes precedence; the base default is used only when none is
            // configured.
            System.String lang = getConfiguredLanguage();
			return (lang == null)?base.getPlatformDefaultLanguage():lang;
		}
		/// <summary> Searches for language packs, and, if this operation is flagged, searches for
		/// installed language packs in the common files directory and adds those to the list.
		/// </summary>
		/// <exception cref="com.obrotro.wi.install.SiteLibException">
		/// If the language pack cannot be located
		/// </exception>
		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		override public void  searchForLangPacks()
		{
			// Base search runs first, so installed packs found below replace base entries with the
			// same language code in putAll.
			base.searchForLangPacks();
			if (this.searchForInstalledLangPacks)
			{
                System.String location = null;
				
				// Administrators read the common files location from the registry; other users
				// fall back to the folder holding this assembly.
				if (hasSufficientPrivileges())
				{
					location = RegistryUtil.getCommonFilesLocation();
				}
				else
				{
                    location = System.Reflection.Assembly.GetExecutingAssembly().Location;
					
					if (location != null)
					{
						// Location is the assembly file path; its parent directory is the one
						// searched for a "languages" folder.
						location = new java.io.File(location).getParent();
					}
				}
				
				if (location != null)
				{
						getAvailableLangPacks().putAll(getInstalledLanguagePacks(location));
				}
			}
		}
				
		/// <summary> Gets the language packs which are already *installed*.</summary>
		/// <returns> Map of language codes and language packs
		/// </returns>
		/// <exception cref="com.obrotro.wi.install.SiteLibException">
		/// If cannot locate language pack
		/// </exception>
		[JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		private java.util.SortedMap  getInstalledLanguagePacks(System.String location)
		{
			// TreeMap keeps the result sorted by language code.
			java.util.SortedMap list = new java.util.TreeMap();
			
			java.io.File languagesDir = new java.io.File(location + java.io.File.separator + "languages");
			// list() returns null when the directory is missing or unreadable, which is handled
			// below as no packs.
			System.String[] langFiles = languagesDir.list(new LangIDFileFilter(this));
			
			if (langFiles != null)
			{
				for (int i = 0; i < langFiles.Length; i++)
				{
					// Strips the ".lang" suffix, e.g. "de.lang" gives "de". The filter matches the
					// suffix case-insensitively, so this relies on the suffix length only, not its
					// case.
					System.String langID = langFiles[i].Substring(0, (langFiles[i].Length - ".lang".Length) - (0));
					
					try
					{
						LanguagePack langPack = new DirectoryLanguagePack(new java.io.File(location), langID);
						
						list.put(langID, langPack);
					}
					catch (NotALanguagePackException e)
					{
						// A bad candidate is logged and skipped so one broken pack does not stop
						// the rest from loading.
						Logger.getLogger().log(java.lang.Class.FromType(typeof(LanguagePack)), "Apparent language " + langID + " wasn't a language pack, continuing", MessageSeverity.WARNING);
					}
				}
			}
			
			return list;
		}
		
		/// <summary>
		/// Accepts names ending in ".lang" in any letter case; the directory argument is ignored.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;java/io/FilenameFilter;")]
		[InnerAttribute()]
		public class LangIDFileFilter:System.Object, java.io.FilenameFilter
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private NTActionEnvironment f;
			
			/// <summary> Tests if a specified file should be included in a file list.</summary>
			/// <param name="dir">the directory in which the file was found.
			/// </param>
			/// <param name="name">the name of the file.
			/// </param>
			/// <returns> <code>true</code> if and only if the name should be
			/// included in the file list; <code>false</code> otherwise.
			/// </returns>
			virtual public bool  accept(java.io.File dir, System.String name)
			{
				return com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(name), ".lang");
			}
			
			[JavaFlags(0)]
			public LangIDFileFilter(NTActionEnvironment f)
			{
				this.f = f;
				// Forces a null check on the outer instance so a null argument fails at
				// construction.
				if (f == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(f);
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
		
		/// <param name="iisSiteToRestart">the IIS site that needs to be restarted</param>
		public virtual void  addIISSiteToRestart(System.String iisSiteToRestart)
		{
			// Backed by a HashSet, so adding the same site twice records it once.
			this.iisSitesToRestart.add(iisSiteToRestart);
		}
		
		/// <returns> <code>true</code> if any IIS sites need restarting, <code>false</code> otherwise
		/// </returns>
		public virtual bool  iisSiteRestartRequired()
		{
            bool result;
			result = (!iisSitesToRestart.isEmpty());
			return result;
		}
		
		
		/// <returns> IIS sites to restart in a format suitable for display by the GUI.
		/// </returns>
		public virtual System.String  getFormattedIISSitesToRestartString()
		{
			// Output is RTF: header, sites separated by line breaks, footer. All four fragments
			// come from localized strings.
			System.String rtfHeader = getLocalizedString("RTFHeader");
			System.String rtfLineBreak = getLocalizedString("RTFLineBreak");
			System.String rtfFooter = getLocalizedString("RTFFooter");
			System.String rtfEncoding = getLocalizedString("RTFEncoding");
            // HashSet iteration order is unspecified, so sites may appear in any order.
            java.util.Iterator itr = iisSitesToRestart.iterator();
			java.lang.StringBuffer val = new java.lang.StringBuffer();
			
			val.append(rtfHeader);
			
			while (itr.hasNext())
			{
				System.String nextVal = ((System.String) (itr.next()));
				
				try
				{
					val.append(rtfEncode(nextVal, rtfEncoding));
					
					// A line break goes only between entries, never after the last one.
					if (itr.hasNext())
					{
						val.append(rtfLineBreak);
					}
				}
				catch (java.io.IOException ioe)
				{
					// A site that fails to encode is left out and logged; the rest of the list is
					// still produced.
					Logger.getLogger().log(this, "Failed to RTF encode string " + nextVal + " using encoding " + rtfEncoding + ": " + ioe.getMessage() + "; ignoring", MessageSeverity.WARNING);
				}
			}
			
			val.append(rtfFooter);
			
			return val.ToString();
		}
		
		/// <summary>Helper.  Return the RTF-encoded string. </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private System.String  rtfEncode(System.String inStr, System.String encoding)
		{
			// Encodes the string to bytes in the given charset, then writes each byte as an RTF
			// hex escape.
			java.io.ByteArrayOutputStream byteOS = new java.io.ByteArrayOutputStream();
			java.io.OutputStreamWriter outWriter = null;
			
			try
			{
				outWriter = new java.io.OutputStreamWriter(byteOS, encoding);
			}
			catch (java.io.UnsupportedEncodingException uee)
			{
				Logger.getLogger().log(this, "Encoding specified for RTF text " + encoding + " is unsupported, falling back to platform default", MessageSeverity.WARNING);
				// An unsupported encoding falls back to the platform default instead of failing.
				outWriter = new java.io.OutputStreamWriter(byteOS);
			}
			
			outWriter.write(inStr);
			outWriter.flush();
			
			sbyte[] byteArray = byteOS.toByteArray();
            java.lang.StringBuffer outStr = new java.lang.StringBuffer();
			
            for (int i = 0; i < byteArray.Length; i++)
			{
				outStr.append("\\'");
				// The mask turns a signed byte into 0-255, e.g. -1 becomes "\'ff"; values under 16
				// give a single hex digit, such as "\'a".
				outStr.append(java.lang.Integer.toHexString(byteArray[i] & 0xff));
			}
			
			return outStr.ToString();
		}
		
		/// <returns> the language set as "Language=" in the InstallLanguage.conf that Setup writes
		/// into the common files folder, or null when there is none
		/// </returns>
		public virtual System.String  getConfiguredLanguage()
		{
			System.String location = RegistryUtil.getCommonFilesLocation();
			if (location != null && new java.io.File(location, "InstallLanguage.conf").isFile())
			{
				try
				{
					return new com.obrotro.wi.install.file.ConfFile(new java.io.File(location, "InstallLanguage.conf").getAbsolutePath()).getPropertyValue("Language");
				}
				catch (SiteLibException e)
				{
					Logger.getLogger().log(this, "Unable to read InstallLanguage.conf: " + e.getMessage() + "; continuing", MessageSeverity.WARNING);
				}
			}
			return null;
		}
		
		/// <returns> <code>true</code> if the language has been explicitly configured in the install.conf,
		/// <code>false</code> otherwise.
		/// </returns>
		public virtual bool  languageInInstallLanguageConf()
		{
			return configuredInInstallConfig;
		}
		
		/// <returns> <code>true</code> if the current user has Administrator privileges,
		/// <code>false</code>
		/// </returns>
		public virtual bool  hasSufficientPrivileges()
		{
			try
			{
				// Any failure to query the identity counts as no administrator rights, and a
				// warning is logged.
				System.Security.Principal.WindowsPrincipal currPrincipal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());
				
				return currPrincipal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
			}
			catch (System.Exception e)
			{
				Logger.getLogger().log(this, "Unable to determine user's privileges: " + e.Message, MessageSeverity.WARNING);
				return false;
			}
		}
		
		////<summary> This is true when execution of this action environment is initialized from an
		/// Administration console.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  setRunFromASC(bool runFromASC)
		{
			this.runningFromASC = runFromASC;
		}
		public virtual bool  runFromASC()
		{
			return this.runningFromASC;
		}
		////<summary> Objects supplied by the Administration Console.  Can be null.
		/// </summary>
		[JavaFlags(0)]
		public virtual void  setASCObjects(System.Object[] ascObjects)
		{
			this.ascObjects = ascObjects;
		}
		public virtual System.Object  getASCObject(int objIdx)
		{
			// Out-of-range indexes and unset objects both return null instead of throwing.
			if (this.ascObjects != null && objIdx >= 0 && objIdx < this.ascObjects.Length)
			{
				return this.ascObjects[objIdx];
			}
			return null;
		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object  MemberwiseClone()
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
