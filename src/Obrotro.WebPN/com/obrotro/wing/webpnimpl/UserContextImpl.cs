/*
 * Implements the per-user WebPN facade. It holds a user's bound farms, access preferences, client
 * device data and access conditions, and turns each request into a core query run through the
 * owning WebPNImpl. Every query is given the private ContextImpl, built once in the constructor
 * over the same farm set, device info, preferences and environment adaptor, so changes made here
 * are seen by later queries. close writes this state into session state, and tryToRecoverState
 * reads it back into the existing objects. Launch results can be turned into ICA, RAD or RDP
 * client settings, and session control, power off and resource type checks use the same query
 * path.
 */
using System;
using CR = com.obrotro.wing.core;
using com.obrotro.wing.facadesupport;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.util;
using com.obrotro.wing.util;
using com.obrotro.wing.types;
using com.obrotro.wing.core.mpssource;


namespace com.obrotro.wing.webpnimpl
{
	/// <summary>
	/// Sealed facade for one user. The fields that hold collaborators are set once in the
	/// constructor and never replaced, so the ContextImpl built there stays in step with them for
	/// the life of the object.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(0x30)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wing/webpn/UserContext;")]
	public sealed class UserContextImpl
		: com.obrotro.wing.webpn.UserContext
	{
		private UserEnvironmentAdaptor userEnv;
		private WebPNImpl webPNImpl;
		private AccessPrefsImpl accessPrefs;
		/// <summary>
		/// Live set of FarmBinding objects. The same instance is handed to ContextImpl, which looks
		/// up access tokens in it, so adding a binding here makes its token available to every
		/// later query.
		/// </summary>
		private java.util.Set activeFarms;
		private DeviceInfoImpl clientDevice;
		/// <summary>
		/// Context passed to every WebPNImpl query and behavior call. It is built only after the
		/// null checks pass, so a constructed instance never holds a null context.
		/// </summary>
		private ContextImpl coreContext;

		/*JVJ_SUPPRESS_WARNINGS*/
		public UserContextImpl(WebPNImpl webPNImpl, UserEnvironmentAdaptor userEnv, java.util.Map properties) 
		{
			// The owned objects are created before the argument checks, so even a failed
			// construction allocates them. Only webPNImpl and userEnv are stored.
			this.accessPrefs = new AccessPrefsImpl();
			this.activeFarms = new java.util.HashSet();
			this.clientDevice = new DeviceInfoImpl();
			this.coreContext = null;
            if (webPNImpl == null) 
			{
                throw new java.lang.IllegalArgumentException(/*Tainted argument in constructor parameters*/"webPNImpl must be non-null");
            }
			if (null == userEnv) 
			{
				throw new java.lang.IllegalArgumentException(/*Tainted argument in constructor parameters*/"userEnv must be non-null");
			}
			if (null == properties) 
			{
				throw new java.lang.IllegalArgumentException(/*Tainted argument in constructor parameters*/"properties must be non-null");
			}
			this.webPNImpl = webPNImpl;
			this.userEnv = userEnv;
			// ContextImpl receives the same set, device and preference objects rather than copies,
			// which is what keeps the two views in step.
			this.coreContext = new ContextImpl(this.activeFarms, this.clientDevice, this.accessPrefs, this.userEnv);
		}

		public com.obrotro.wing.webpn.WebPN getWebPN() 
		{
			return this.webPNImpl;
		}

		public UserEnvironmentAdaptor getEnvironmentAdaptor() 
		{
			return this.userEnv;
		}

		public AccessPrefs getAccessPrefs() 
		{
			return this.accessPrefs;
		}

		/// <summary>
		/// Returns the live set itself, not a copy, so callers that add or remove bindings change
		/// what ContextImpl uses to pick access tokens.
		/// </summary>
		public java.util.Set getActiveFarms() 
		{
			return this.activeFarms;
		}

		/// <summary>
		/// Linear scan that returns the first binding whose farm name matches. Returns null when no
		/// binding matches or the set is empty.
		/// </summary>
		public com.obrotro.wing.webpn.FarmBinding getActiveFarm(string name) 
		{
			java.util.Iterator iterator = this.activeFarms.iterator();
			while (iterator.hasNext()) 
			{
				com.obrotro.wing.webpn.FarmBinding binding = (com.obrotro.wing.webpn.FarmBinding)iterator.next();
				if (com.obrotro.wing.util.Strings.equals(name, binding.getFarmName()))
				{
					return binding;
				}
			}
			return null;
		}

		public DeviceInfo getClientDevice() 
		{
			return this.clientDevice;
		}

		public AccessConditions getAccessConditions() 
		{
			// Access conditions live only in ContextImpl. This object keeps no copy, so the getter
			// and setter both delegate.
			return this.coreContext.getAccessConditions();
		}

		/*JVJ_SUPPRESS_WARNINGS*/
		public void setAccessConditions(AccessConditions accessConditions)
		{
			this.coreContext.setAccessConditions(accessConditions);
		}

		/// <summary>
		/// Saves state under the keys "ActiveFarms" and "AccessConditions", then lets preferences
		/// and device info write their own entries. tryToRecoverState reads back the same keys, so
		/// renaming one here breaks recovery.
		/// </summary>
		public void close() 
		{
			this.userEnv.getSessionState().put("ActiveFarms", this.activeFarms);
			this.userEnv.getSessionState().put("AccessConditions", this.coreContext.getAccessConditions());
			this.accessPrefs.persist(this.userEnv.getSessionState());
			this.clientDevice.persist(this.userEnv.getSessionState());
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		public com.obrotro.wing.webpn.FolderContentInfo findFolderContent(string path) //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
			// Passes null flags, leaving the choice of resource types to
			// Support.buildFolderContentQuery.
			return this.findFolderContent(path, (FolderResourceTypeFlags)null);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public com.obrotro.wing.webpn.FolderContentInfo findFolderContent(string path, FolderResourceTypeFlags requestflags) //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
			// The timer is created only when launch tracing is on. The finally block checks it for
			// null, so a run without tracing skips all timing work.
			PerfLog timer = null;
			try
			{
				if (LAUNCH_TRACING_ENABLED)
				{
					timer = PerfTimer.startLog("UserContext.findFolderContent");
				}

				com.obrotro.wing.webpn.FolderContentInfo findFolderContent = null;
				// The path is normalized once and that form is used for both the folder lookup and
				// the contents query, so the two refer to the same folder.
				string normalPath = com.obrotro.wing.util.FolderPath.normalize(path);
				com.obrotro.wing.webpn.ResourceInfoSet folderInfo = this.getFolderInfo(normalPath);
				// An empty result with status OK means the folder is confirmed absent. An empty
				// result with any other status means some source could not answer, so existence is
				// unknown and an exception is thrown instead.
				if (folderInfo.getResources().Length == 0 && folderInfo.getStatus() != com.obrotro.wing.webpn.SearchStatus.OK)
				{
					throw new com.obrotro.wing.ResourceUnavailableException(
						"Unable to confirm existance (or not) of folder: " + path, (string)null);
				}
				PerfTimer.record("UserContext.findFolderContent(Found folder)");
				// When the folder is absent and the status is OK, this branch is skipped and the
				// method returns null rather than an empty contents object.
				if (folderInfo.getResources().Length > 0)
				{
					// getFolderInfo guarantees at most one result and that it is a FolderInfo,
					// which makes this cast and the index 0 read safe.
					com.obrotro.wing.webpn.FolderInfo folder = (com.obrotro.wing.webpn.FolderInfo)folderInfo.getResources()[0];
					com.obrotro.wing.core.Query folderContentQuery =
						com.obrotro.wing.facadesupport.Support.buildFolderContentQuery(normalPath, requestflags);
					// folderInfo is reused to hold the contents query result. The folder itself
					// was already saved in folder just above.
					folderInfo = this.webPNImpl.findResourceInfos(folderContentQuery, this.coreContext, this);
					findFolderContent = new FolderContentInfoImpl(folder, folderInfo.getResources(), folderInfo.getStatus());
				}
				PerfTimer.record("UserContext.findFolderContent(Found contents)");
				return findFolderContent;
			}
			finally 
			{
				if (timer != null)
				{
					try
					{
						// Runs longer than 1000 in the timer's units are traced with a "SLOW"
						// prefix. Other runs are traced as plain timer text.
						if (timer.elapsed() > 1000)
						{
							Trace.trace(this, "SLOW " + timer);
						}
						else
						{
							Trace.trace(this, timer.ToString());
						}
					}
					finally 
					{
						// The nested finally closes the timer even if tracing throws.
						timer.close();
					}
				}
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public com.obrotro.wing.webpn.ApplicationInfoSet findDocumentPlayersByExt(string path) //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
            // The extension must come back with a leading dot. For example ".txt" passes, while
            // null or "txt" raises IllegalArgumentException before any query runs.
            string ext = com.obrotro.wing.core.ftaprovider.FTAProvider.getFileExtension(path);
            if ((null == ext) || !ext.StartsWith(".", StringComparison.Ordinal))
            {
                throw new java.lang.IllegalArgumentException("You must supply a valid file extension");
            }
            com.obrotro.wing.core.Query findPlayerQuery = com.obrotro.wing.core.ftaprovider.FTAProvider.constructPlayerQuery(ext);

            // setting a document as the doc might have multiple allowed players or be
            // an associated extension we need to apply special filters to the result
            CR.QueryResult queryResult =this.webPNImpl.findResources(findPlayerQuery, this.coreContext, this);
            CR.Resource[] resources = queryResult.getResources();

            // findBestPlayer returns an index into resources. Only a positive index moves
            // anything. At 0 the best player is already first, and for other values the order is
            // left unchanged.
            int bestPlayerIdx = com.obrotro.wing.core.ftaprovider.FTAProvider.findBestPlayer(resources, ext);
            if (bestPlayerIdx > 0)
            { // rearrange the list so that the best player is first in the list
                // Swap, not shift. For example, if the best index is 2, then [0] and [2] trade
                // places and [1] stays where it is.
                CR.Resource bestPlayer = resources[0];
                resources[0] = resources[bestPlayerIdx];
                resources[bestPlayerIdx] = bestPlayer;
                bestPlayerIdx = 0;
            }

            // Every info object is cast to ApplicationInfo, so the player query must return only
            // application resources. Any other type raises InvalidCastException here.
            com.obrotro.wing.webpn.ResourceInfo[] tmp = com.obrotro.wing.facadesupport.Support.makeInfoObjects(resources);
            com.obrotro.wing.webpn.ApplicationInfo[] appInfos = new com.obrotro.wing.webpn.ApplicationInfo[tmp.Length];
            for (int i = 0; i < tmp.Length; i++)
            {
                appInfos[i] = (com.obrotro.wing.webpn.ApplicationInfo)tmp[i];
            }

            return new com.obrotro.wing.facadesupport.GenericResourceInfoSet(
                (com.obrotro.wing.webpn.ResourceInfo[])appInfos,
                com.obrotro.wing.facadesupport.Support.queryStatusToSearchStatus(queryResult.getStatus()));
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public com.obrotro.wing.webpn.ResourceInfo findResourceInfo(string id) //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
			// Looks the resource up by its id through findAResourceInfo and returns only the first
			// result.
			com.obrotro.wing.core.Query query = com.obrotro.wing.facadesupport.Support.buildResourceIdQuery(id);
			com.obrotro.wing.webpn.ResourceInfoSet resourceInfoSet = null;
			resourceInfoSet = this.webPNImpl.findAResourceInfo(query, this.coreContext, this);
			// An empty result with status OK means the id does not exist, so the method returns
			// null. An empty result with a partial status raises ResourceUnavailableException,
			// because the resource may exist on a source that failed.
			if (resourceInfoSet.getResources().Length == 0)
			{
				if (resourceInfoSet.getStatus() != com.obrotro.wing.webpn.SearchStatus.OK)
				{
					throw new com.obrotro.wing.ResourceUnavailableException("Partial query failure, unable to find resource", id);
				}
				return null;
			}
			return resourceInfoSet.getResources()[0];
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		public com.obrotro.wing.webpn.ResourceInfoSet findAllVisibleResources() //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
            com.obrotro.wing.core.Query findAllVisibleResourcesQuery = com.obrotro.wing.facadesupport.Support.buildAllVisibleResourcesQuery();
            // Returns the WebPNImpl result as is, status included, with no extra filtering here.
            return this.webPNImpl.findResourceInfos(findAllVisibleResourcesQuery,this.coreContext, this);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/NoSuchResourceException;com/obrotro/wing/ResourceUseException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public CommonAppLaunchInfo launchApp(string id, AppLaunchParams appLaunchParams) 
		{
			//throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.NoSuchResourceException, com.obrotro.wing.ResourceUseException
            if (appLaunchParams == null)
            {
                throw new java.lang.IllegalArgumentException(/*Tainted argument*/"appLaunchParams cannot be null");
            }
            // Both checks run before any query, so bad parameters never reach the farms.
            if (appLaunchParams.getLaunchClientType() == null)
            {
                throw new java.lang.IllegalArgumentException(/*Tainted argument*/"appLaunchParams.launchClientType cannot be null");
            }

            com.obrotro.wing.core.Query query = com.obrotro.wing.facadesupport.Support.buildResourceIdQuery(id);
            CR.QueryResult result = this.webPNImpl.findResources(query, this.coreContext, this);
            CR.Resource[] resources = result.getResources();
			// A resource counts as missing when it is absent, or when its enabled attribute is
			// false. The attribute defaults to true, so a resource without it is still launchable.
			if (resources.Length == 0 || !resources[0].getBooleanAttribute("Obrotro.Enabled", true))
			{
                throw new com.obrotro.wing.NoSuchResourceException("Unable to launch missing resource", id);
			}
            // Launching is delegated entirely to the resource's launch behavior. The code only
            // checks that the behavior is present.
            MPSLaunch launch = (MPSLaunch)resources[0].getBehavior("Obrotro.MPS.Launch");
			if (null == launch)
			{ // this can happen if the UI doesn't do enough filtering based on resource capabilities
                throw new com.obrotro.wing.UnsupportedResourceOperationException("Resource does not have launch behavior", id);
			}

			// A fresh, empty property map is created for each launch and is not kept after the
			// call.
			java.util.HashMap processProperties = new java.util.HashMap(5);
			CommonAppLaunchInfo clientLaunchInfo = null;

			try 
			{
				// Source I/O failures are rethrown as ResourceUnavailableException with the
				// original as the cause. Other exceptions from launch pass through unchanged.
				clientLaunchInfo = launch.launch(processProperties, this.coreContext, appLaunchParams);
			}
			catch (SourceIOException sie) 
			{
                if (LAUNCH_TRACING_ENABLED)
                {
                    Trace.trace(this, "launchApp - failed to launch app", sie);
                }
				throw new com.obrotro.wing.ResourceUnavailableException(id + " is not available", id, sie);
			}
			return clientLaunchInfo;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/NoSuchResourceException;com/obrotro/wing/ResourceUseException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public CommonAppLaunchInfo launchDoc(string appId, string path, AppLaunchParams appLaunchParams) 
		{
//throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.NoSuchResourceException, com.obrotro.wing.ResourceUseException
			CommonAppLaunchInfo launchInfo = this.launchApp(appId, appLaunchParams);
			// The document path becomes the command line of the launch info that launchApp
			// returns, so all of launchApp's checks and exceptions apply here too.
			launchInfo.setCommandLine(path);
			return launchInfo;
		}

		/*JVJ_SUPPRESS_WARNINGS*/
		public com.obrotro.wing.ICAFile convertToICAFile(AppLaunchInfo launchInfo, com.obrotro.wing.ICAFile defaults, com.obrotro.wing.ICAFile overrides) 
		{
			// Pure delegation. This object adds no state to the conversion.
			return com.obrotro.wing.facadesupport.Support.convertToICAFile(launchInfo, defaults, overrides);
		}

		public com.obrotro.wing.RADFile convertToRADFile(StreamedAppLaunchInfo launchInfo) 
		{
			return com.obrotro.wing.facadesupport.Support.convertToRADFile(launchInfo);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/LaunchConversionException;")]
		public com.obrotro.wing.ClientParams convertToRDPClientParams(AppLaunchInfo launchInfo, com.obrotro.wing.ClientParams template) //throws com.obrotro.wing.LaunchConversionException
		{
			com.obrotro.wing.ClientParams rdpClientParams;
			// Without a template the result starts from an empty ClientParams. With one, the
			// template is passed to the copy constructor and the result is built on top of it.
			if (null == template)
			{
				rdpClientParams = new com.obrotro.wing.ClientParams();
			}
			else
			{
				rdpClientParams = new com.obrotro.wing.ClientParams(template);
			}

			//render settings which are expected by RDP client from UI settings

			//server address
            ServiceLocation serviceLocation = launchInfo.getServerAddress();
            // Only a direct ServiceAddress can be used. Any other location type is rejected with
            // UNSUPPORTED_CONNECTION_ROUTE before any parameter is written.
            if (!(serviceLocation is ServiceAddress))
			{
				throw new LaunchConversionException(
                    "RDP client unable to connect through Secure Gateway",
					LaunchConversionErrorType.UNSUPPORTED_CONNECTION_ROUTE);
			}
            ServiceAddress serviceAddress = (ServiceAddress)serviceLocation;
            rdpClientParams.setStringParam("Server", serviceAddress.getHost());

			// credentials
			AccessToken accessToken = launchInfo.getAccessToken();
			// Token types are tested in this order and the first match wins. A token that fits
			// none of the branches, including a WindowsToken without smart card or with
			// pass-through, ends in UNSUPPORTED_ACCESS_TOKEN.
			if (accessToken is MPSAuthTicket)
			{
                MPSAuthTicket ticket = (MPSAuthTicket)accessToken;
                rdpClientParams.setStringParam("Domain", ticket.getTicketDomain());
                rdpClientParams.setStringParam("Username", ticket.getTicketUser());
                rdpClientParams.setStringParam("AdvancedSettings2.ClearTextPassword",
                    ticket.getTicketPassword());
			}
			else if (accessToken is GuestToken)
			{
				//guest
                rdpClientParams.setStringParam("Domain", "Anonymous");
                rdpClientParams.setStringParam("Username", "Client");
                rdpClientParams.setStringParam("AdvancedSettings2.ClearTextPassword", "Anon");
			}
			else if (accessToken is UPNCredentials)
			{
				//ADS with explicit credentials
                UPNCredentials credentials = (UPNCredentials)accessToken;
                // The UPN already names the user's domain, so the domain parameter is set to an
                // empty string.
                rdpClientParams.setStringParam("Username", credentials.getUPN());
                rdpClientParams.setStringParam("Domain", "");
                rdpClientParams.setStringParam("AdvancedSettings2.ClearTextPassword",
                    ((ChangeablePasswordBasedAccessToken)credentials).getPassword());
			}
			else if (accessToken is UserDomainPasswordCredentials)
			{
				// user, domain and password credentials
                UserDomainPasswordCredentials credentials = (UserDomainPasswordCredentials)accessToken;
                rdpClientParams.setStringParam("Username", credentials.getUser());
                rdpClientParams.setStringParam("Domain", credentials.getDomain());
                rdpClientParams.setStringParam("AdvancedSettings2.ClearTextPassword",
                    ((ChangeablePasswordBasedAccessToken)credentials).getPassword());
			}
            else if (accessToken is WindowsToken
                && launchInfo.getUseSmartCardAuth() && !launchInfo.getUsePassthroughAuth())
            {
                //smart card without pass-through authentication
                rdpClientParams.setLiteralParam("AdvancedSettings2.RedirectSmartCards", "true");
            }
            else
            {
                throw new LaunchConversionException(
                    "Unsupported access token",
                    LaunchConversionErrorType.UNSUPPORTED_ACCESS_TOKEN);
            }

            // window resolution
            AppDisplaySize appDisplaySize = launchInfo.getSeamless()
                ? launchInfo.getPublishedDisplaySize()
                : launchInfo.getDisplaySize();
			// Seamless launches size by the published display size, others by the requested one.
			// The pixel size is worked out from the client device's own display width and height.
			rdpClientParams.setLiteralParam("DesktopWidth",
				java.lang.Long.toString(
				   appDisplaySize.calcPixelWidth(getClientDevice().getDisplayWidth())));
			rdpClientParams.setLiteralParam("DesktopHeight",
                java.lang.Long.toString(
				   appDisplaySize.calcPixelHeight(getClientDevice().getDisplayHeight())));

			// color depth
			rdpClientParams.setLiteralParam("ColorDepth",
				java.lang.Integer.toString(launchInfo.getColorDepth().toRDP()));

			// full screen
			rdpClientParams.setLiteralParam("FullScreen",
				launchInfo.getDisplaySize().isFullScreen() ? "true" : "false");

			// custom port
			ServiceAddress address = (ServiceAddress)launchInfo.getServerAddress();
			// The same server address is read again here. It passed the ServiceAddress check
			// above, so this cast holds. A port of 0 leaves the RDP port parameter unset.
			int port = address.getPort();
			if (port != 0) 
			{
				rdpClientParams.setLiteralParam("AdvancedSettings2.RDPPort",
					java.lang.Integer.toString(port));
			}

			// env setup
			rdpClientParams.setLiteralParam("AdvancedSettings2.RedirectDrives", "true");
			// Printer and COM port redirection are written only when the launch info gives a
			// value. When it is null, any value from the template is kept.
			if (null != launchInfo.getClientPrintingEnabled()) 
			{
				rdpClientParams.setLiteralParam("AdvancedSettings2.RedirectPrinters",
					launchInfo.getClientPrintingEnabled().booleanValue() ? "true" : "false");
			}
			if (null != launchInfo.getCOMPortMappingEnabled()) 
			{
				rdpClientParams.setLiteralParam("AdvancedSettings2.RedirectPorts",
					launchInfo.getCOMPortMappingEnabled().booleanValue() ? "true" : "false");
			}

			KeyPassthroughOption keyPassthroughOption =
				launchInfo.getKeyPassthroughOption();
			if (LAUNCH_TRACING_ENABLED) 
			{
				Trace.trace(this, "convertToRDPClientParams: "
					+ "keyPassthroughOption=" + keyPassthroughOption);
			}

			// LOCAL maps to "0" and REMOTE to "1". Every other option, null included, maps to "2".
			string keyboardHookMode = null;
			if (keyPassthroughOption == KeyPassthroughOption.LOCAL) 
			{
				keyboardHookMode = "0";
			}
			else if (keyPassthroughOption == KeyPassthroughOption.REMOTE) 
			{
				keyboardHookMode = "1";
			}
			else 
			{
				keyboardHookMode = "2";
			}

			rdpClientParams.setLiteralParam("SecuredSettings2.KeyboardHookMode",
				keyboardHookMode);

			// bandwidth profiles
			BandwidthProfile bandwidthProfile =
				launchInfo.getBandwidthProfile();
			// Disable bits add up with each lower tier: HIGH gives 0, MED_HIGH gives 1, MEDIUM
			// gives 1|2|4 = 7, and LOW gives 15. Any other non-null profile throws. A null profile
			// leaves the flags unset.
			if (null != bandwidthProfile) 
			{
				var flags = 0;
				if (bandwidthProfile.Equals(BandwidthProfile.HIGH)) 
				{
					flags = TS_PERF_DISABLE_NOTHING;
				}
				else if (bandwidthProfile.Equals(BandwidthProfile.MED_HIGH)) 
				{
					flags = TS_PERF_DISABLE_WALLPAPER;
				}
				else if (bandwidthProfile.Equals(BandwidthProfile.MEDIUM)) 
				{
					flags = TS_PERF_DISABLE_WALLPAPER |
						TS_PERF_DISABLE_FULLWINDOWDRAG |
						TS_PERF_DISABLE_MENUANIMATIONS;
				}
				else if (bandwidthProfile.Equals(BandwidthProfile.LOW)) 
				{
					flags = TS_PERF_DISABLE_WALLPAPER |
						TS_PERF_DISABLE_FULLWINDOWDRAG |
						TS_PERF_DISABLE_MENUANIMATIONS |
						TS_PERF_DISABLE_THEMING;
				}
				else 
				{
					throw new java.lang.RuntimeException("convertToRDPClientParams had bad bandwidth profile");
				}
				rdpClientParams.setLiteralParam(
					"AdvancedSettings2.PerformanceFlags", java.lang.Integer.toString(flags));
			}

			// audio on client or off
			string audioRedirectionMode =
				null == launchInfo.getAudioQuality() || !launchInfo.getAudioQuality().Equals(AudioQuality.OFF)
				? java.lang.Integer.toString(RDP_AUDIO_CLIENT)
				: java.lang.Integer.toString(RDP_AUDIO_DISABLED);

			rdpClientParams.setLiteralParam("SecuredSettings2.AudioRedirectionMode",
				audioRedirectionMode);
			// Both calls cast launchInfo to CommonAppLaunchInfo, so other AppLaunchInfo types
			// raise InvalidCastException here, after every other parameter has been set.
			rdpClientParams.setStringParam("SecuredSettings2.StartProgram",
				"#" + ((CommonAppLaunchInfo)launchInfo).getInternalName());
			rdpClientParams.setStringParam("FullScreenTitle",
				((CommonAppLaunchInfo)launchInfo).getInternalName());
			return rdpClientParams;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/ResourceUseException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public com.obrotro.wing.webpn.SearchStatus disconnectClientSessions() //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException, com.obrotro.wing.ResourceUseException
		{
            com.obrotro.wing.core.Query sessionsForControlQuery = com.obrotro.wing.facadesupport.Support.buildSessionControlQuery();
            CR.QueryResult queryResult = this.webPNImpl.findResources(sessionsForControlQuery, this.coreContext, this);
            // The status starts from the query's own status and can only move toward higher
            // precedence as each resource reports.
            com.obrotro.wing.webpn.SearchStatus status = com.obrotro.wing.facadesupport.Support.queryStatusToSearchStatus(queryResult.getStatus());
            com.obrotro.wing.ResourceUnavailableException resourceUnavailableException = null;

			// Stays true until at least one disconnectSessions call returns normally, whether it
			// reports success or not. If it is still true after the loop, not one resource
			// completed the call.
			bool aggregateResults = true;
            CR.Resource[] resources = queryResult.getResources();

            for (int i = 0; i < resources.Length; i++) 
			{
                // Resources without a session control behavior are skipped without affecting the
                // status.
                MPSSessionControl sessionControl = (MPSSessionControl)resources[i].getBehavior("Obrotro.MPS.SessionControl");
				if (sessionControl != null)
				{
					com.obrotro.wing.webpn.SearchStatus resultStatus = com.obrotro.wing.webpn.SearchStatus.OK;
					try 
					{
						// A false return marks the result PARTIAL_PERSISTENT. An I/O failure marks
						// it PARTIAL_TEMP.
						bool sucess = sessionControl.disconnectSessions(this.coreContext);
						aggregateResults = false;
						if (!sucess) 
						{
							resultStatus = com.obrotro.wing.webpn.SearchStatus.PARTIAL_PERSISTENT;
						}
					}
					catch (SourceIOException sie) 
					{
						if (LAUNCH_TRACING_ENABLED)
						{
							Trace.trace(this, "disconnectClientSessions - failed to disconnect sessions", sie);
						}
						// Only the first I/O failure is kept. It becomes the cause of the final
						// exception if no resource completed.
						if (resourceUnavailableException == null)
						{
							resourceUnavailableException = new com.obrotro.wing.ResourceUnavailableException(
								"Failure disconnecting sessions",
                                resources[i].getAttributeString("Obrotro.Id"),
								sie);
						}
						resultStatus = com.obrotro.wing.webpn.SearchStatus.PARTIAL_TEMP;
					}
					catch (AccessTokenException) 
					{
                        com.obrotro.wing.types.MultiFarmAuthMode mode = this.webPNImpl.getMultiFarmAuthMode();
						// With no mode, or mode ALL, any token failure aborts the whole operation.
						// With PRIMARY, only a failure on the first resource in the results
						// aborts. Otherwise the failure is ignored, the status stays OK for that
						// resource, and aggregateResults is left as it was.
						if (mode == null || mode.Equals(MultiFarmAuthMode.ALL)) 
						{
							throw;
						}
						else if (mode.Equals(MultiFarmAuthMode.PRIMARY) && i == 0) 
						{
							throw;
						}
					}
					if (resultStatus.isHigherPrecedenceThan(status))
					{
						status = resultStatus;
					}
				}
			}

			if (aggregateResults) 
			{
				// An empty resource id is passed because this failure covers all resources, not
				// one.
				throw new com.obrotro.wing.ResourceUnavailableException(
					"No sessions could be disconnected", "", resourceUnavailableException);
			}

			return status;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/ResourceUseException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public com.obrotro.wing.webpn.SearchStatus logOffClientSessions() //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException, com.obrotro.wing.ResourceUseException
		{
            // Same flow as disconnectClientSessions, with logoffSessions as the call made on each
            // resource's session control.
            com.obrotro.wing.core.Query sessionsForControlQuery = com.obrotro.wing.facadesupport.Support.buildSessionControlQuery();
            CR.QueryResult queryResult = this.webPNImpl.findResources(sessionsForControlQuery, this.coreContext, this);
            com.obrotro.wing.webpn.SearchStatus status = com.obrotro.wing.facadesupport.Support.queryStatusToSearchStatus(queryResult.getStatus());
            com.obrotro.wing.ResourceUnavailableException resourceUnavailableException = null;

			bool aggregateResults = true;
            CR.Resource[] resources = queryResult.getResources();

			for (int i = 0; i < resources.Length; i++) 
			{
                MPSSessionControl sessionControl = (MPSSessionControl)resources[i].getBehavior("Obrotro.MPS.SessionControl");
				if (sessionControl != null)
				{
					com.obrotro.wing.webpn.SearchStatus resultStatus = com.obrotro.wing.webpn.SearchStatus.OK;
					try 
					{
						bool sucess = sessionControl.logoffSessions(this.coreContext);
						// Set only when logoffSessions returns, so resources that threw do not
						// stop the final "No sessions could be logged off" exception.
						aggregateResults = false;
						if (!sucess) 
						{
							resultStatus = com.obrotro.wing.webpn.SearchStatus.PARTIAL_PERSISTENT;
						}
					}
					catch (SourceIOException sie) 
					{
						if (LAUNCH_TRACING_ENABLED)
						{
							Trace.trace(this, "logoffClientSessions - failed to logoff sessions", sie);
						}
						if (resourceUnavailableException == null)
						{
							resourceUnavailableException =
								new com.obrotro.wing.ResourceUnavailableException(
									"Failure logging off sessions",
                                    resources[i].getAttributeString("Obrotro.Id"),
									sie);
						}
						resultStatus = com.obrotro.wing.webpn.SearchStatus.PARTIAL_TEMP;
					}
					catch (AccessTokenException) 
					{
                        com.obrotro.wing.types.MultiFarmAuthMode mode = this.webPNImpl.getMultiFarmAuthMode();
						// Same rethrow rule as in disconnectClientSessions: always for ALL or no
						// mode, and only for index 0 under PRIMARY.
						if (mode == null || mode.Equals(MultiFarmAuthMode.ALL)) 
						{
							throw;
						}
						else if (mode.Equals(MultiFarmAuthMode.PRIMARY) && i == 0) 
						{
							throw;
						}
					}
					if (resultStatus.isHigherPrecedenceThan(status))
					{
						status = resultStatus;
					}
				}
			}

			if (aggregateResults) 
			{
				throw new com.obrotro.wing.ResourceUnavailableException(
					"No sessions could be logged off", "", resourceUnavailableException);
			}

			return status;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public com.obrotro.wing.webpn.SessionInfoSet findReconnectableSessions(bool includeActive) //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
            // includeActive is passed straight to the query builder. Filtering happens in the
            // query, not here.
            com.obrotro.wing.core.Query sessionsForReconnectQuery = com.obrotro.wing.facadesupport.Support.buildReconnectableSessionsQuery(includeActive);
            com.obrotro.wing.webpn.ResourceInfoSet resourceInfoSet = this.webPNImpl.findResourceInfos(sessionsForReconnectQuery, this.coreContext, this);
            com.obrotro.wing.webpn.ResourceInfo[] resources = resourceInfoSet.getResources();
            com.obrotro.wing.webpn.SessionInfo[] sessInfos
                = new com.obrotro.wing.webpn.SessionInfo[resources.Length];
			int j;
			for (j = 0; j < resources.Length; j++) 
			{
                // Each result is cast to SessionInfo, so a non-session result raises
                // InvalidCastException. The status from the query is kept unchanged.
                sessInfos[j] = (com.obrotro.wing.webpn.SessionInfo)resources[j];
			}
            return new com.obrotro.wing.facadesupport.GenericResourceInfoSet(sessInfos, resourceInfoSet.getStatus());
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/NoSuchResourceException;com/obrotro/wing/ResourceUseException;")]
		/*JVJ_SUPPRESS_WARNINGS*/
		public void powerOffDesktop(string id) //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.NoSuchResourceException, com.obrotro.wing.ResourceUseException
		{
			// Issue query for the desktop, throwing if this fails to turn up
			// a single result
            com.obrotro.wing.core.Query resourceIdQuery = com.obrotro.wing.facadesupport.Support.buildResourceIdQuery(id);
            CR.Resource[] resources = this.webPNImpl.findResources(resourceIdQuery, this.coreContext, this).getResources();
			// Same missing-or-disabled rule as launchApp. The enabled attribute defaults to true.
			if (resources.Length == 0 || !resources[0].getBooleanAttribute("Obrotro.Enabled", true))
			{
                throw new com.obrotro.wing.NoSuchResourceException("Unable to power off missing resource", id);
			}

            // Unlike the enabled flag, power off defaults to false, so a resource must carry the
            // attribute set to true and also expose the desktop control behavior.
            bool canPowerOff = resources[0].getBooleanAttribute(
                "Obrotro.MPS.DesktopCanPowerOff", false);
            MPSDesktopControl desktopControl = (MPSDesktopControl)resources[0].getBehavior(
                "Obrotro.MPS.DesktopControl");

            if (!canPowerOff || null == desktopControl)
			{ // this can happen if the UI doesn't do enough filtering based on resource capabilities
                throw new com.obrotro.wing.UnsupportedResourceOperationException(
                    "Resource does not permit power off operation", id);
			}

            // Performing a power off operation shouldn't directly trigger a launch - so we don't want to
            // do the usual UserContext::launchApp() type handling code here - just ask the desktop
            // control to power off.
            try
            {
                desktopControl.powerOff(this.coreContext);
            }
            catch (SourceIOException sie)
            {
                // I/O failures become ResourceUnavailableException with the original as the cause.
                // Token and other exceptions pass through.
                throw new com.obrotro.wing.ResourceUnavailableException(id + " is not available", id, sie);
            }
		}

		/*JVJ_SUPPRESS_WARNINGS*/
		public bool tryToRecoverState() 
		{
			object activeFarmsObj = this.userEnv.getSessionState().get("ActiveFarms");
			// A missing or non-Set farm entry stops recovery at once with false, before any other
			// state is touched.
			if (null != activeFarmsObj && activeFarmsObj is java.util.Set) 
			{
				// The existing set is cleared and refilled rather than replaced, because
				// ContextImpl holds a reference to this same instance.
				this.activeFarms.clear();
				java.util.Set activeFarms = (java.util.Set)activeFarmsObj;
				java.util.Iterator iter = activeFarms.iterator();
                while (iter.hasNext())
                {
                    this.activeFarms.add(iter.next());
                }
			}
			else 
			{
				return false;
			}
			object accessConditionsObj = this.userEnv.getSessionState().get("AccessConditions");
			// A missing AccessConditions entry is allowed and leaves the current conditions as
			// they are. An entry of the wrong type fails recovery.
			if (accessConditionsObj != null) 
			{
                if (accessConditionsObj is AccessConditions)
				{
                    this.coreContext.setAccessConditions((AccessConditions)accessConditionsObj);
				}
				else
				{
					return false;
				}
			}
			// A false result here or below leaves the farm set and conditions already restored, so
			// recovery can be partial even when the method returns false.
			if (!this.accessPrefs.recover(this.userEnv.getSessionState()))
			{
				return false;
			}
			if (!this.clientDevice.recover(this.userEnv.getSessionState()))
			{
				return false;
			}
			return true;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		private com.obrotro.wing.webpn.ResourceInfoSet getFolderInfo(string path) 
		{
			//throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
            com.obrotro.wing.util.FolderPath folderPath = new com.obrotro.wing.util.FolderPath(path);
            // The path is split into parent and name so the query finds the folder entry itself,
            // not its contents.
            com.obrotro.wing.core.Query folderQuery = com.obrotro.wing.facadesupport.Support.buildFolderQuery(folderPath.getParentPath(), folderPath.getName());
			com.obrotro.wing.webpn.ResourceInfoSet folderInfoSet = this.webPNImpl.findAResourceInfo(folderQuery, this.coreContext, this);
			PerfTimer.record("UserContext.getFolderInfo(Search done)");
			// More than one match for a single folder path is treated as an error, not as a choice
			// of one.
			if (folderInfoSet.getResources().Length > 1)
			{
				throw new java.lang.RuntimeException("More than one resource returned for folder: " + path);
			}
			// A non-folder entry at that path is reported as an empty result with the same status.
			// findFolderContent then treats it as not found, or as unknown when the status is
			// partial.
			if (folderInfoSet.getResources().Length > 0 && !(folderInfoSet.getResources()[0] is com.obrotro.wing.webpn.FolderInfo))
			{
                return new com.obrotro.wing.facadesupport.GenericResourceInfoSet(new com.obrotro.wing.webpn.ResourceInfo[0], folderInfoSet.getStatus());
			}
			return folderInfoSet;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		public bool desktopsAvailable() //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
			// Locks on this object so that only one thread runs the check. The result is cached by
			// availableResourceTypesChecked.
			lock (this)
			{
				if (!this.availableResourceTypesChecked)
				{
					// If initialization throws, the checked flag stays false and the next call
					// queries again.
					this.initAvailableResourceTypes();
				}
				return this.desktopsFound;
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		public bool appsAvailable() //throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
		{
			lock (this)
			{
				if (!this.availableResourceTypesChecked)
				{
					this.initAvailableResourceTypes();
				}
				return this.appsFound;
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		private void initAvailableResourceTypes() 
		{
			//throws com.obrotro.wing.AccessTokenException, com.obrotro.wing.ResourceUnavailableException
            com.obrotro.wing.core.Query allVisibleQuery =
                com.obrotro.wing.facadesupport.Support.buildFolderContentQuery(
                    new FolderPath((string)null).ToString());
			com.obrotro.wing.webpn.ResourceInfoSet appsAndContentInfoSetForWholeView = this.webPNImpl.findResourceInfos(allVisibleQuery, this.coreContext, this);
			// A null result or null array leaves both flags false, but the check is still marked
			// done, so the answer stays false until this object is discarded.
			if (null != appsAndContentInfoSetForWholeView) 
			{
				com.obrotro.wing.webpn.ResourceInfo[] resources;
				resources = appsAndContentInfoSetForWholeView.getResources();
				if (null != resources) 
				{
					/*JVJ_SUPPRESS_WARNINGS*/
					for (int i = 0;
						i < resources.Length; i++) 
					{
						// Anything that is not shown as a desktop counts as an app, including
						// folders without a desktop.
						if (this.isDisplayAsDesktop(resources[i]))
						{
							this.desktopsFound = true;
						}
						else
						{
							this.appsFound = true;
						}
						// Stops early once both kinds are seen, since neither flag can change
						// after that.
						if (this.desktopsFound && this.appsFound)
						{
							break;
						}
					}
				}
			}
			this.availableResourceTypesChecked = true;
		}

		private bool isDisplayAsDesktop(com.obrotro.wing.webpn.ResourceInfo resource) 
		{
			if (resource is com.obrotro.wing.webpn.DesktopInfo)
			{
				return true;
			}
			// A folder counts as a desktop only when it reports that it contains one.
			return (resource is com.obrotro.wing.webpn.FolderInfo) && ((com.obrotro.wing.webpn.FolderInfo)resource).getFolderHasDesktop();
		}

        //#region hand written "JVJ_CTORSTUB"s...
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone()
        {
            // Calls ObjectImpl.clone first, then returns a shallow copy, so fields such as the
            // farm set and coreContext are shared with the original.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public sealed override string ToString()
        {
            // Text comes from ObjectImpl.jloToString, and findFolderContent uses it when tracing
            // the timer.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        //#endregion

        static readonly bool LAUNCH_TRACING_ENABLED = Trace.enabled("Launch");

        /// <summary>
        /// Results of initAvailableResourceTypes. They are read and written only under the lock in
        /// desktopsAvailable and appsAvailable.
        /// </summary>
        bool desktopsFound = false;
        
		bool appsFound = false;

        /// <summary>
        /// Once set, the resource type check never reruns for this object.
        /// </summary>
        bool availableResourceTypesChecked = false;

        //TS Performance flags (bit flags)
        private const int TS_PERF_DISABLE_NOTHING         = 0;
        /// <summary>
        /// Powers of two, so profiles are built by OR. For example, WALLPAPER|FULLWINDOWDRAG = 3.
        /// </summary>
        private const int TS_PERF_DISABLE_WALLPAPER       = 1;
        private const int TS_PERF_DISABLE_FULLWINDOWDRAG  = 2;
        private const int TS_PERF_DISABLE_MENUANIMATIONS  = 4;
        private const int TS_PERF_DISABLE_THEMING         = 8;

        // Audio redirection mode
        private const int RDP_AUDIO_CLIENT    = 0; // default value
        /// <summary>
        /// Used when the audio quality is OFF. Any other quality uses the client mode.
        /// </summary>
        private const int RDP_AUDIO_DISABLED  = 2;
        #region inner classes
        /// <summary>
        /// Core context handed to queries and resource behaviors. It shares the outer farm set,
        /// holds its own access conditions and per-context caches, and exposes device info,
        /// preferences and environment only through wrapper objects.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0x2a)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wing/core/Context;")]
        private class ContextImpl
			: com.obrotro.wing.core.Context
		{
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public java.util.Set activeFarms;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public DeviceInfo clientDeviceInfo;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public AccessPrefs accessPrefs;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public AccessConditions accessConditions;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public UserEnvironmentAdaptor envAdaptor;
			/// <summary>
			/// The operation and screen caches are created with each context and last as long as it
			/// does.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public java.util.Map operationCache;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			public java.util.Map screenCache;

			/// <summary>
			/// Every field is set to null first, then filled. Device info, preferences and the
			/// environment adaptor are stored inside wrapper types, while the farm set is stored as
			/// the same instance the caller holds.
			/// </summary>
			public ContextImpl(java.util.Set activeFarms, DeviceInfo deviceInfo, AccessPrefs accessPrefs, UserEnvironmentAdaptor envAdaptor) 
			{
                this.activeFarms = null;
                this.clientDeviceInfo = null;
                this.accessPrefs = null;
                this.accessConditions = null;
                this.envAdaptor = null;
                this.operationCache = null;
                this.screenCache = null;
                this.activeFarms=activeFarms;
				this.clientDeviceInfo = new DeviceInfoReadOnlyWrapper(deviceInfo);
				this.accessPrefs = new AccessPrefsReadOnlyWrapper(accessPrefs);
				this.envAdaptor = new SynchronizedUserEnvironmentAdaptor(envAdaptor);
				// Both maps are wrapped with Collections.synchronizedMap, so single calls on them
				// are synchronized, but iterating over them still needs the caller to lock the
				// map.
				this.operationCache = java.util.Collections.synchronizedMap(new java.util.HashMap());
				this.screenCache = java.util.Collections.synchronizedMap(new java.util.HashMap());
			}

			/*JVJ_SUPPRESS_WARNINGS*/
			public virtual AccessToken getAccessToken(string sourceName) 
			{
				// Returns the token of the first binding whose farm name matches sourceName, or
				// null if none matches. It uses StringImpl.equals, while the outer getActiveFarm
				// uses Strings.equals.
				java.util.Iterator iterator = this.activeFarms.iterator();
				while (iterator.hasNext()) 
				{
					com.obrotro.wing.webpn.FarmBinding farm = (com.obrotro.wing.webpn.FarmBinding)iterator.next();
					if (com.ms.vjsharp.lang.StringImpl.equals(sourceName, farm.getFarmName()))
					{
						return farm.getAccessToken();
					}
				}
				return null;
			}

			public virtual AccessConditions getAccessConditions() 
			{
				return this.accessConditions;
			}

			public virtual DeviceInfo getClientDeviceInfo() 
			{
				return this.clientDeviceInfo;
			}

			public virtual AccessPrefs getAccessPrefs() 
			{
				return this.accessPrefs;
			}

			public virtual UserEnvironmentAdaptor getUserEnvironment() 
			{
				return this.envAdaptor;
			}

			/*JVJ_SUPPRESS_WARNINGS*/
			public virtual java.util.Map getCache(com.obrotro.wing.core.CacheType type) 
			{
				/*JVJ_SUPPRESS_WARNINGS*/
				if (type == CR.CacheType.OPERATION)
				{
					// OPERATION and SCREEN return the maps owned by this context. SESSION returns
					// the session cache from the wrapped environment adaptor. Any other type, null
					// included, throws IllegalArgumentException.
					return this.operationCache;
				}
				/*JVJ_SUPPRESS_WARNINGS*/
				if (type == CR.CacheType.SCREEN)
				{
					return this.screenCache;
				}
				/*JVJ_SUPPRESS_WARNINGS*/
				if (type == CR.CacheType.SESSION)
				{
					return this.envAdaptor.getSessionCache();
				}
				throw new java.lang.IllegalArgumentException("Unknown cache type: " + type);
			}

			public virtual java.util.Map getOperationCache() 
			{
				return this.operationCache;
			}

			public virtual java.util.Map getScreenCache() 
			{
				return this.screenCache;
			}

			/*JVJ_SUPPRESS_WARNINGS*/
			public virtual void setAccessConditions(AccessConditions accessConditions) 
			{
				// Plain assignment with no checks. null clears the conditions, and close would
				// then store null under the AccessConditions key.
				this.accessConditions = accessConditions;
			}

            #region hand written "JVJ_CTORSTUB"s...
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                // Same shallow copy as the outer class, so a copy shares the caches and the farm
                // set.
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                // Text comes from ObjectImpl.jloToString.
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }
		#endregion
	}
}
