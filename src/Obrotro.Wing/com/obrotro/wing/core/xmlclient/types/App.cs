/*
 * Describes one published application or desktop. It holds identity fields, an address for locally
 * installed content, file type and cookie lists, and display and shortcut settings kept in an
 * AppSettings object that most getters read through. Both public constructors feed the private
 * one, which interns strings and sets the desktop and content bits in typeFlag. setDetails and
 * applySettings update an existing object from newer data. Equals treats two apps as equal when
 * their names match ignoring case and their sequence numbers match.
 */
namespace com.obrotro.wing.core.xmlclient.types
{
	using System;
	using System.Drawing;
	using com.obrotro.wing.util;
	using com.obrotro.wing.core.xmlclient.util;
	using com.ms.vjsharp.cor;

	public class App
	{
		private System.String appName;
		private System.String displayName;
		private System.String hostId;
		private System.String hostIdType;
		private System.String sessionId;
		private int sequenceNum;
		private System.Boolean disabled;

		private System.String serverType;

		// Template publishing
		private System.String[] clientTypes;
		private System.String radeOfflineMode;
		private System.String radeLicenseType;

		private System.String contentAdr;
		private AppSettings appSettings;

		// app type
		private const System.Int32 APP_IS_DESKTOP = 1;
		private const System.Int32 APP_IS_CONTENT = 2;
		/// <summary>
		/// APP_IS_DESKTOP (1) and APP_IS_CONTENT (2) are independent bits, so a value of 3 means
		/// both. getAppIsDesktop and getAppIsContent each test one bit.
		/// </summary>
		private System.Int32 typeFlag;

		private com.obrotro.wing.types.FileType[] fileTypes = null;
		private NameValueTargetTriplet[] clientCookies = null;
		/// <summary>
		/// Left null by both constructors; only setPermissions fills it.
		/// </summary>
		private java.util.List permissions = null;

		/// <summary>
		/// Constructor for parsing resource file.
		/// </summary>
		public App(System.String appName, System.String displayName, int sequenceNum, System.Boolean disabled, System.Boolean isDesktop, System.String contentAdr, com.obrotro.wing.types.FileType[] fileTypes, NameValueTargetTriplet[] clientCookies, System.String serverType, System.String[] clientTypes, System.String radeOfflineMode, System.String radeLicenseType) : this(false, appName, displayName, null, null, null, sequenceNum, disabled, isDesktop, contentAdr, fileTypes, clientCookies, serverType, clientTypes, radeOfflineMode, radeLicenseType)
		{
		}

		/// <summary>
		/// Constructor for an app or desktop reconnect.  Limited version
		/// of application with all fields not required for reconnect
		/// set to null, false, 0 or empty.
		/// </summary>
		public App(System.String appName, System.String displayName, System.String hostId, System.String hostIdType, System.String sessionId, System.String serverType) : this(false, appName, displayName, hostId, hostIdType, sessionId, 0, false, false, null, null, null, serverType, null, null, null)
		{
		}

		/// <summary>
		/// Shared body of both public constructors. Non-null strings are interned so that equal
		/// names share one instance, and null strings leave their field null.
		/// </summary>
		private App(System.Boolean rethrow, System.String appName, System.String displayName, System.String hostId, System.String hostIdType, System.String sessionId, int sequenceNum, System.Boolean disabled, System.Boolean isDesktop, System.String contentAdr, com.obrotro.wing.types.FileType[] fileTypes, NameValueTargetTriplet[] clientCookies, System.String serverType, System.String[] clientTypes, System.String radeOfflineMode, System.String radeLicenseType)
		{
			this.fileTypes = null;
			this.clientCookies = null;
			this.permissions = null;

			if (appName != null) this.appName = System.String.Intern(appName);
			if (displayName != null) this.displayName = System.String.Intern(displayName);
			if (hostId != null) this.hostId = System.String.Intern(hostId);
			if (hostIdType != null) this.hostIdType = System.String.Intern(hostIdType);
			if (sessionId != null) this.sessionId = System.String.Intern(sessionId);
			this.sequenceNum = sequenceNum;
			this.disabled = disabled;
			this.setAppIsDesktop(isDesktop);
			// Only a non-null address sets the content bit, through setContentAdr, so the
			// reconnect constructor leaves that bit clear.
			if (contentAdr != null) this.setContentAdr(System.String.Intern(contentAdr));
			// The fileTypes and clientCookies arrays are stored as given, unlike clientTypes
			// below.
			this.fileTypes = fileTypes;

			this.clientCookies = clientCookies;

			if (serverType != null) this.serverType = System.String.Intern(serverType);

			if (clientTypes != null)
			{
				// Copied into a new array with each entry interned, so later changes to the
				// caller's array do not reach this object. A null entry makes String.Intern throw.
				this.clientTypes = new System.String[clientTypes.Length];
				for (int i = 0; i < clientTypes.Length; i++)
				{
					this.clientTypes[i] = System.String.Intern(clientTypes[i]);
				}
			}
			if (radeOfflineMode != null) this.radeOfflineMode = System.String.Intern(radeOfflineMode);
			if (radeLicenseType != null) this.radeLicenseType = System.String.Intern(radeLicenseType);

			// Every app starts with its own AppSettings, which the settings getters read and
			// applySettings overlays.
			this.appSettings = new AppSettings(true);
		}


		/// <summary>
		/// Copies the state beyond identity; name, host, session and sequence number stay as they
		/// are. Afterwards this object shares the same AppSettings object and FileType array with
		/// src.
		/// </summary>
		public virtual void  setDetails(App src)
		{
			disabled = src.disabled;
			contentAdr = src.contentAdr;
			appSettings = src.appSettings;
			// typeFlag is copied whole, so both the desktop and content bits follow src.
			typeFlag = src.typeFlag;
			fileTypes = src.fileTypes;
		}

		public virtual System.String getAppName()
		{
			return appName;
		}

		public virtual System.String getDisplayName()
		{
			return displayName;
		}

		public virtual System.String getServerType()
		{
			return serverType;
		}

		public virtual System.String[] getClientTypes()
		{
			return clientTypes;
		}

		public virtual System.String getRadeOfflineMode()
		{
			return radeOfflineMode;
		}

		public virtual System.String getRadeLicenseType()
		{
			return radeLicenseType;
		}

		public virtual System.String getHostId()
		{
			return hostId;
		}

		public virtual System.String getHostIdType()
		{
			return hostIdType;
		}

		public virtual System.String getSessionId()
		{
			return sessionId;
		}

		public virtual int getSequenceNum()
		{
			return sequenceNum;
		}

		public virtual System.Boolean getDisabled()
		{
			return disabled;
		}

		private void  setAppIsDesktop(System.Boolean isDesktop)
		{
			if (isDesktop)
			{
				typeFlag |= APP_IS_DESKTOP;
			}
			else
			{
				typeFlag &= ~ APP_IS_DESKTOP;
			}
		}

		public virtual System.Boolean getAppIsDesktop()
		{
			return (typeFlag & APP_IS_DESKTOP) == 0?false:true;
		}

		private void  setAppIsContent(System.Boolean isContent)
		{
			if (isContent)
			{
				typeFlag |= APP_IS_CONTENT;
			}
			else
			{
				typeFlag &= ~ APP_IS_CONTENT;
			}
		}

		public virtual System.Boolean getAppIsContent()
		{
			return (typeFlag & APP_IS_CONTENT) == 0?false:true;
		}

		/// <summary>
		/// Trims, then strips quote marks from both ends. For example, `  "C:\app.exe"  ` trims to
		/// 12 characters, the leading loop stops at offset 1, and the trailing loop moves from the
		/// final quote back to 'e', leaving C:\app.exe. The trailing loop stops at offset 0, so it
		/// never removes the first remaining character. An empty or all-quote input yields an empty
		/// string, and the content bit is set either way.
		/// </summary>
		private void  setContentAdr(System.String adr)
		{
			System.String address = adr.Trim();
			int len = address.Length;

			// when address type is a "Content", a contentAdr is an url to a locally installed application
			setAppIsContent(true);

			// remove leading single quatetes, double quotes, apostrophes
			int offset = 0;

			while((offset < len) && ((address[offset] == '\"') || (address[offset] == '\'')))
			{
				++offset;
			}

			address = address.Substring(offset);
			len = address.Length;

			// remove trailing single quatetes, double quotes, apostrophes
			offset = len - 1;
			while((offset > 0) && ((address[offset] == '\"') || (address[offset] == '\'')))
			{
				--offset;
			}

			address = address.Substring(0, offset + 1);

			contentAdr = address;
		}

		public virtual System.String getContentAdr()
		{
			return contentAdr;
		}

		/// <summary>
		/// This and the other setting getters below read through to appSettings on each call, so
		/// they reflect any later applySettings or setDetails.
		/// </summary>
		public virtual int getWindowPercentage()
		{
			return appSettings.getWindowPercent();
		}

		public virtual int getWindowWidth()
		{
			return appSettings.getWindowWidth();
		}

		public virtual int getWindowHeight()
		{
			return appSettings.getWindowHeight();
		}

		public virtual int getColorDepth()
		{
			return appSettings.getColorDepth();
		}

		public virtual System.String getSoundType()
		{
			return appSettings.getSoundType();
		}

		public virtual System.String getEncryptionLevel()
		{
			return appSettings.getEncryptionLevel();
		}

		public virtual System.Boolean getStartmenu()
		{
			return appSettings.getStartmenu();
		}

		public virtual System.String getStartmenuRoot()
		{
			return appSettings.getStartmenuRoot();
		}

		public virtual System.String getStartmenuPath()
		{
			return appSettings.getStartmenuPath();
		}

		public virtual System.Boolean getDesktop()
		{
			return appSettings.getDesktop();
		}

		public virtual System.String getFolder()
		{
			return appSettings.getFolder();
		}

		public virtual System.String getPublisherName()
		{
			return appSettings.getPublisherName();
		}

		public virtual System.Boolean getSSLEnabled()
		{
			// A missing value counts as false; otherwise only "true" in any case, such as "TRUE",
			// gives true.
			System.String sslEnabled = appSettings.getSSLEnabled();

			if (sslEnabled == null) return false;

			return appSettings.getSSLEnabled().Equals("true", System.StringComparison.OrdinalIgnoreCase);
		}

		public virtual System.Boolean getRemoteAccessEnabled()
		{
			return appSettings.getRemoteAccessEnabled();
		}

		public virtual System.String getDescription()
		{
			return appSettings.getDescription();
		}

		public virtual com.obrotro.wing.Icon getIcon()
		{
			return appSettings.getIcon();
		}

		public virtual void  setIcon(com.obrotro.wing.Icon icon)
		{
			appSettings.setIcon(icon);
		}
		
		public virtual java.util.Vector getIconData()
		{
			return appSettings.getIconData();
		}

		public virtual AppSettings getSettings()
		{
			return appSettings;
		}

		public virtual void  applySettings(AppSettings newSettings)
		{
			appSettings.overlaySettings(newSettings);
		}

		public virtual System.String getWindowType()
		{
			return appSettings.getWindowType();
		}

		/// <summary>
		/// Display name, host and session are not compared, so ("Notepad", 2) equals ("NOTEPAD", 2)
		/// but not ("Notepad", 3). Arguments that are not an App, including null, give false.
		/// </summary>
		public  override System.Boolean Equals(System.Object app)
		{
			if (app is App)
			{
				App a = (App) app;
				if (a.getAppName().Equals(this.getAppName(), System.StringComparison.OrdinalIgnoreCase) && (a.getSequenceNum() == this.getSequenceNum()))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first entry in array order whose supportsExtension accepts the extension,
		/// and null when there is no list or no match. The loop condition stops as soon as ft is
		/// set.
		/// </summary>
		public virtual com.obrotro.wing.types.FileType getFileTypeByExtension(System.String extension)
		{
			com.obrotro.wing.types.FileType ft = null;

			if (fileTypes != null)
			{
				for (int i = 0; i < fileTypes.Length && ft == null; i++)
				{
					if (fileTypes[i].supportsExtension(extension))
					{
						ft = fileTypes[i];
					}
				}
			}

			return ft;
		}

		/// <summary>
		/// Uses the same first-match rule, with supportsMimeType.
		/// </summary>
		public virtual com.obrotro.wing.types.FileType getFileTypeByMimeType(System.String mimeType)
		{
			com.obrotro.wing.types.FileType ft = null;

			if (fileTypes != null)
			{
				for (int i = 0; i < fileTypes.Length && ft == null; i++)
				{
					if (fileTypes[i].supportsMimeType(mimeType))
					{
						ft = fileTypes[i];
					}
				}
			}

			return ft;
		}

		public virtual NameValueTargetTriplet[] getClientCookies()
		{
			return this.clientCookies;
		}

		public virtual com.obrotro.wing.types.FileType[] getFileTypes()
		{
			return fileTypes;
		}

		public virtual System.String getRadeInitialApp()
		{
			return appSettings.getRadeInitialApp();
		}

		public virtual System.String getRadeExtraCmdLine()
		{
			return appSettings.getRadeExtraCmdLine();
		}

		public virtual System.String getRadeRunSaferLevel()
		{
			return appSettings.getRadeRunSaferLevel();
		}

		public virtual java.util.List getPermissions()
		{
			return this.permissions;
		}

		public virtual void  setPermissions(java.util.List l)
		{
			this.permissions = l;
		}

		/// <summary>
		/// Lists only identity fields; settings, file types and cookies are left out.
		/// </summary>
		public  override System.String ToString()
		{
			System.String appString = "App details:\n";
			appString = appString + "appName = " + appName + "\n";
			appString = appString + "displayName = " + displayName + "\n";
			appString = appString + "hostId = " + hostId + "\n";
			appString = appString + "hostIdType = " + hostIdType + "\n";
			appString = appString + "sessionId = " + sessionId + "\n";
			appString = appString + "sequenceNum = " + sequenceNum + "\n";
			appString = appString + "disabled = " + (disabled ? "true" : "false") + "\n";
			return appString;
		}
	}
}
