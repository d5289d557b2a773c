/*
 * Holds the settings of one remote launch as plain fields with getters and setters, on top of the
 * names and command line of its base. No setter checks its value, so each field stays null, false
 * or zero until it is set. ICAFile.fromLaunchInfo reads most getters to write the application's
 * section after applying a defaults template and before applying an overrides template, so the
 * overrides can still replace a value set here.
 */
using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// A remote (ICA or RDP) launch: where to connect, with which ticket or credentials, and the
	/// session settings. The farm source fills it in and the launch decorators adjust it;
	/// ICAFile.fromLaunchInfo turns it into a launch file.
	/// </summary>
	public class AppLaunchInfo : CommonAppLaunchInfo
	{
		private com.obrotro.authentication.tokens.AccessToken accessToken;
		/// <summary>
		/// The java.lang.Boolean fields can be null and leave that choice unset, whereas the bool
		/// fields default to false.
		/// </summary>
		private java.lang.Boolean allowFontSmoothing;
		private AudioQuality audioQuality;
		private BandwidthProfile bandwidthProfile;
		private ServiceAddress cGPAddress;
		private bool cGPEnabled;
		private java.lang.Boolean cOMPortMappingEnabled;
		private string clientName;
		private java.lang.Boolean clientPrintingEnabled;
		private ColorDepth colorDepth;
		private bool desktopRestartAllowed;
		private AppDisplaySize displaySize;
		private EncryptionLevel encryptionLevel;
		private bool includeClientName;
		private string internalServerAddress;
		private bool isDesktop;
		private KeyPassthroughOption keyPassthroughOption;
		private string launchReference;
		private java.util.Locale locale;
		private ServiceAddress mPSConnectionUsed;
		private string nameOfSource;
		private long nameResolutionDuration;
		private com.obrotro.wing.config.ProxySpecification networkProxy;
		private bool overlayCredentialsWithTicket;
		private AppDisplaySize publishedDisplaySize;
		private ServiceAddress sSLAddress;
		private string sSLConnectionMode;
		private bool sSLEnabled;
		private bool seamless;
		private ServiceLocation serverAddress;
		private java.lang.Boolean specialFolderRedirectionEnabled;
		private long ticketRequestDuration;
		private bool usePassthroughAuth;
		private bool useSSPIAuth;
		private bool useSmartCardAuth;
		private bool virtualCOMPortEnabled;

		/// <summary>
		/// Only an MPSAuthTicket makes fromLaunchInfo write LogonTicketType and LogonTicket; a
		/// token of any other type adds no ticket keys.
		/// </summary>
		public virtual com.obrotro.authentication.tokens.AccessToken getAccessToken()
		{
			return accessToken;
		}

		public virtual void setAccessToken(com.obrotro.authentication.tokens.AccessToken value)
		{
			accessToken = value;
		}

		public virtual void setAllowFontSmoothing(java.lang.Boolean value)
		{
			allowFontSmoothing = value;
		}

		/// <summary>
		/// In fromLaunchInfo, null writes no audio keys and OFF writes ClientAudio=Off; HIGH writes
		/// ClientAudio=On with AudioBandwidthLimit=0, MEDIUM writes 1, and any other value writes
		/// 2.
		/// </summary>
		public virtual AudioQuality getAudioQuality()
		{
			return audioQuality;
		}

		public virtual void setAudioQuality(AudioQuality value)
		{
			audioQuality = value;
		}

		public virtual BandwidthProfile getBandwidthProfile()
		{
			return bandwidthProfile;
		}

		public virtual void setBandwidthProfile(BandwidthProfile value)
		{
			bandwidthProfile = value;
		}

		public virtual ServiceAddress getCGPAddress()
		{
			return cGPAddress;
		}

		public virtual void setCGPAddress(ServiceAddress value)
		{
			cGPAddress = value;
		}

		/// <summary>
		/// fromLaunchInfo writes CGPAddress only when this is true and getCGPAddress is non-null.
		/// </summary>
		public virtual bool getCGPEnabled()
		{
			return cGPEnabled;
		}

		public virtual void setCGPEnabled(bool value)
		{
			cGPEnabled = value;
		}

		public virtual java.lang.Boolean getCOMPortMappingEnabled()
		{
			return cOMPortMappingEnabled;
		}

		public virtual void setCOMPortMappingEnabled(java.lang.Boolean value)
		{
			cOMPortMappingEnabled = value;
		}

		public virtual string getClientName()
		{
			return clientName;
		}

		public virtual void setClientName(string value)
		{
			clientName = value;
		}

		public virtual java.lang.Boolean getClientPrintingEnabled()
		{
			return clientPrintingEnabled;
		}

		public virtual void setClientPrintingEnabled(java.lang.Boolean value)
		{
			clientPrintingEnabled = value;
		}

		/// <summary>
		/// A non-null depth is written as DesiredColor using its toICA number, while null leaves
		/// any template value in place.
		/// </summary>
		public virtual ColorDepth getColorDepth()
		{
			return colorDepth;
		}

		public virtual void setColorDepth(ColorDepth value)
		{
			colorDepth = value;
		}

		public virtual void setDesktopRestartAllowed(bool value)
		{
			desktopRestartAllowed = value;
		}

		/// <summary>
		/// This is used only for a non-seamless launch. A percentage writes ScreenPercent, for
		/// example 75 gives ScreenPercent=75, and a pixel size writes DesiredHRES and DesiredVRES,
		/// while a size that is neither writes nothing.
		/// </summary>
		public virtual AppDisplaySize getDisplaySize()
		{
			return displaySize;
		}

		public virtual void setDisplaySize(AppDisplaySize value)
		{
			displaySize = value;
		}

		/// <summary>
		/// A non-null level is written as its ToString text under EncryptionLevelSession.
		/// </summary>
		public virtual EncryptionLevel getEncryptionLevel()
		{
			return encryptionLevel;
		}

		public virtual void setEncryptionLevel(EncryptionLevel value)
		{
			encryptionLevel = value;
		}

		/// <summary>
		/// When this is false, fromLaunchInfo writes no ClientName even if clientName is set, so
		/// any value from the defaults template stays.
		/// </summary>
		public virtual bool getIncludeClientName()
		{
			return includeClientName;
		}

		public virtual void setIncludeClientName(bool value)
		{
			includeClientName = value;
		}

		public virtual void setInternalServerAddress(string value)
		{
			internalServerAddress = value;
		}

		public virtual bool getIsDesktop()
		{
			return isDesktop;
		}

		public virtual void setIsDesktop(bool value)
		{
			isDesktop = value;
		}

		/// <summary>
		/// A non-null option is written as its ToString text under TransparentKeyPassthrough.
		/// </summary>
		public virtual KeyPassthroughOption getKeyPassthroughOption()
		{
			return keyPassthroughOption;
		}

		public virtual void setKeyPassthroughOption(KeyPassthroughOption value)
		{
			keyPassthroughOption = value;
		}

		/// <summary>
		/// A null reference removes any LaunchReference key taken from the defaults, because
		/// setValue with null deletes the key.
		/// </summary>
		public virtual string getLaunchReference()
		{
			return launchReference;
		}

		public virtual void setLaunchReference(string value)
		{
			launchReference = value;
		}

		public virtual java.util.Locale getLocale()
		{
			return locale;
		}

		public virtual void setLocale(java.util.Locale value)
		{
			locale = value;
		}

		public virtual void setMPSConnectionUsed(ServiceAddress value)
		{
			mPSConnectionUsed = value;
		}

		public virtual void setNameOfSource(string value)
		{
			nameOfSource = value;
		}

		public virtual void setNameResolutionDuration(long value)
		{
			nameResolutionDuration = value;
		}

		/// <summary>
		/// A non-null proxy writes ProxyType and ProxyHost from its type and its address.
		/// </summary>
		public virtual com.obrotro.wing.config.ProxySpecification getNetworkProxy()
		{
			return networkProxy;
		}

		public virtual void setNetworkProxy(com.obrotro.wing.config.ProxySpecification value)
		{
			networkProxy = value;
		}

		/// <summary>
		/// This takes effect only with an MPSAuthTicket token, whose user, domain and password are
		/// then also written as Username, Domain and ClearPassword.
		/// </summary>
		public virtual bool getOverlayCredentialsWithTicket()
		{
			return overlayCredentialsWithTicket;
		}

		public virtual void setOverlayCredentialsWithTicket(bool value)
		{
			overlayCredentialsWithTicket = value;
		}

		/// <summary>
		/// This is kept apart from displaySize, and fromLaunchInfo reads only displaySize.
		/// </summary>
		public virtual AppDisplaySize getPublishedDisplaySize()
		{
			return publishedDisplaySize;
		}

		public virtual void setPublishedDisplaySize(AppDisplaySize value)
		{
			publishedDisplaySize = value;
		}

		public virtual ServiceAddress getSSLAddress()
		{
			return sSLAddress;
		}

		public virtual void setSSLAddress(ServiceAddress value)
		{
			sSLAddress = value;
		}

		public virtual void setSSLConnectionMode(string value)
		{
			sSLConnectionMode = value;
		}

		/// <summary>
		/// fromLaunchInfo writes SSLEnable=On and SSLProxyHost only when this is true and
		/// getSSLAddress is non-null.
		/// </summary>
		public virtual bool getSSLEnabled()
		{
			return sSLEnabled;
		}

		public virtual void setSSLEnabled(bool value)
		{
			sSLEnabled = value;
		}

		/// <summary>
		/// TWIMode is always written, as On or Off, and when this is true the display size is
		/// skipped.
		/// </summary>
		public virtual bool getSeamless()
		{
			return seamless;
		}

		public virtual void setSeamless(bool value)
		{
			seamless = value;
		}

		/// <summary>
		/// This is written as Address through ToString, and null removes an Address key taken from
		/// the defaults.
		/// </summary>
		public virtual ServiceLocation getServerAddress()
		{
			return serverAddress;
		}

		public virtual void setServerAddress(ServiceLocation value)
		{
			serverAddress = value;
		}

		public virtual void setSpecialFolderRedirectionEnabled(java.lang.Boolean value)
		{
			specialFolderRedirectionEnabled = value;
		}

		public virtual void setTicketRequestDuration(long value)
		{
			ticketRequestDuration = value;
		}

		/// <summary>
		/// True writes UseLocalUserAndPassword=On, while false writes nothing, so a value from a
		/// template stays.
		/// </summary>
		public virtual bool getUsePassthroughAuth()
		{
			return usePassthroughAuth;
		}

		public virtual void setUsePassthroughAuth(bool value)
		{
			usePassthroughAuth = value;
		}

		public virtual void setUseSSPIAuth(bool value)
		{
			useSSPIAuth = value;
		}

		/// <summary>
		/// True writes UseSmartCard=On, while false leaves any value from a template.
		/// </summary>
		public virtual bool getUseSmartCardAuth()
		{
			return useSmartCardAuth;
		}

		public virtual void setUseSmartCardAuth(bool value)
		{
			useSmartCardAuth = value;
		}

		public virtual void setVirtualCOMPortEnabled(bool value)
		{
			virtualCOMPortEnabled = value;
		}
	}
}
