using System;
using System.Collections;
using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using System.Text;

using Trace = com.obrotro.wi.util.Trace;
namespace com.obrotro.wing.core.mpssourceimpl
{
	
	
	/// <summary> 
	/// This is the MPSSource on top of the MPS.
	///
	/// As the MPS is under continuing development, you can not assume any
	/// backward compatibility between even MPS 1.0 Beta 1 and MPS Beta 2.
	/// </summary>
	public class MPSSourceImpl:MPSSource
	{
		/// <summary> The source of the farm farmConfig describes, keeping its published items in
		/// the user's cache of type appCacheType.</summary>
		public MPSSourceImpl(MPSFarmConfig farmConfig, GlobalConfiguration globalConfig, StaticEnvironmentAdaptor env, CacheType appCacheType)
		{
			this.farmConfig = farmConfig;
			this.globalConfig = globalConfig;
			this.env = env;
			this.appCacheType = appCacheType;
			clientTypeList = farmConfig.getClientTypes();
			detailsCache = new AppDetailsCache();
			timedAppSessionCache = new TimedAppSessionCache(DEFAULT_APP_SESSION_CACHE_VALIDITY_PERIOD);
			farmFacade = new MPSFarmFacade(farmConfig, globalConfig, env, clientTypeList);
		}
		
		
		/// <summary> Get global config</summary>
		/// <returns> the config
		/// </returns>
		public virtual GlobalConfiguration getGlobalConfig()
		{
			// Every accessor that touches the facade or config calls alive() first, so use after
			// dispose() fails with IllegalStateException rather than a null dereference.
			alive();
			return globalConfig;
		}
		
		/// <summary> Get the config</summary>
		/// <returns> the config
		/// </returns>
		public virtual MPSFarmConfig getFarmConfig()
		{
			alive();
			return farmConfig;
		}
		
		/// <summary> Get farm facade
		/// 
		/// This method is package private so that MPSSessionControlImpl can use it.
		/// </summary>
		/// <returns>  farmFacade - the farm facade
		/// </returns>
		public virtual MPSFarmFacade getFarmFacade()
		{
			alive();
			return farmFacade;
		}
		
		/// <summary> Get StaticAdaptor object</summary>
		/// <returns> env - the StaticAdaptor object
		/// </returns>
		public virtual StaticEnvironmentAdaptor getStaticAdaptor()
		{
			alive();
			return env;
		}
		
		/// <summary> Get unique instance name
		/// 
		/// This must equal the name of the instance in the WI Core.
		/// It also must remain constant across runs.
		/// </summary>
		/// <exception cref="">MPSIOException</exception>
		/// <returns>
		/// </returns>
		public virtual System.String getName()
		{
			// Not guarded by alive(), so the name stays readable after dispose(); it is also the
			// key used for access tokens and cache namespaces.
			return farmConfig.getName();
		}
		
		/// <summary> Free all resources</summary>
		public virtual void  dispose()
		{
            // Disposal is idempotent: a second call finds farmFacade null and does nothing, and a
            // null farmFacade is exactly what isAlive() treats as disposed.
            if (farmFacade != null)
            {
                farmFacade.dispose();
                farmFacade = null;
            }
		}
		
		/// <summary> Get the list of supported client types</summary>
		/// <returns> the list of client types
		/// </returns>
		public virtual java.util.List getClientTypeList()
		{
			return clientTypeList;
		}
		
		/// <summary> Checks the current user's Access Token with the MPS to verify they have one, and why it might not.
		/// 
		/// [The user's Access Token is available from env.getAccessToken(), which currently returns null if the
		/// user has no current context.]
		/// 
		/// </summary>
        /// <param name="token">the user's access token
		/// <exception cref="SourceIOException">if there's a problem talking to the MPS.
		///
		/// </exception>
		/// <returns> flag indicating whether the stored access token is good
		/// </returns>
		public virtual AccessTokenValidity checkAccessTokenWithExpiry(AccessToken accessToken)
		{
            alive();
			return farmFacade.checkAccessTokenWithExpiry(accessToken);
		}
		
		/// <summary> Changes a user's credentials</summary>
		/// <param name="token">the user's access token
		/// </param>
		/// <param name="oldPassword">   old password
		/// </param>
		/// <param name="newPassword">   new password
		/// </param>
		/// <returns> cpr - result from the change-password transaction
		/// </returns>
		/// <exception cref="SourceIOException">Systemic failure.
		/// </exception>
        public virtual ChangePasswordResult changePassword(AccessToken token, System.String oldPassword, System.String newPassword)
		{
            alive();
			return farmFacade.changePassword(token, oldPassword, newPassword);
		}
		
		/// <summary> Find resources matching the query</summary>
		/// <param name="query">  query to match resources with
		/// </param>
		/// <param name="env">the Context
		/// </param>
		/// <returns> result - the result of the query against resources.
		/// </returns>
		/// <exception cref=""> SourceIOException</exception>
		/// <exception cref=""> AccessTokenException</exception>
		public virtual QueryResult findResources(Query query, Context env)
		{
			alive();

			// A user with no token for this farm gets an empty result instead of an
			// AccessTokenRequiredException, so one farm without credentials does not fail a
			// multi-source query.
			if (env.getAccessToken(farmConfig.getName()) == null)
			{
				return QueryResult.empty();
            }
			
			java.util.ArrayList resources = new java.util.ArrayList();

			// Starts at FULL and is only ever replaced by a status of higher precedence, so the
			// result reports the worst status seen among the parts queried.
			QueryStatus status = QueryStatus.FULL;
			
			ResourceConverter converter = new ResourceConverter(this);

            QueryInspectionInfo queryInfo = QueryInspectionInfo.inspectQuery(query, farmConfig.getName());
			
			if (queryInfo.isFarmSelected())
			{
                // Apps, documents, desktops and folders all come from one published-items list, so
                // a single fetch serves any of these four selections.
                if (queryInfo.getPublishedApps() || queryInfo.getPublishedDocs() || queryInfo.getFolders() || queryInfo.getPublishedDesktops())
                {
                    java.util.Vector publishedItems = findPublishedItems(env);
                    java.util.ArrayList appsAndDocsResources = converter.buildAppAndDocResources(farmConfig, publishedItems, env, queryInfo);

                    resources.addAll(appsAndDocsResources);
                }

                if (queryInfo.getSessions())
                {
                    // Only a general session request (no specific resource ID) drops the timed
                    // cache, so a full refresh rereads sessions while lookups of one session may
                    // still hit it.
                    if (queryInfo.getSpecificResourceID() == null)
                    {
                        if (LAUNCH_TRACING_ENABLED)
						{
							Trace.trace(this, "findResources: initial request for reconnectable sessions, clear timed session cache");
						}
						timedAppSessionCache.remove(env.getAccessToken(farmConfig.getName()));					
					}
					//SPECIAL-CASING FOR 334
					//This is a hack to get the icaclientname to override any client device handles if
					//specified
					bool useLogonToken = globalConfig.getOverrideIcaClientname();
					// Passing the negation means a query limited to disconnected sessions asks for
					// reconnectable ones only, otherwise active sessions are included too.
					AppSet sessions = findReconnectApps(env, !queryInfo.getDisconnectedSessionsOnly(), useLogonToken);
					
					java.util.ArrayList sessionResources = buildSessionResources(env, sessions.getApps(), converter);
					resources.addAll(sessionResources);
					if (sessions.getStatus().isHigherPrecedenceThan(status))
						status = sessions.getStatus();
				}
				if (queryInfo.getSessionControl())
				{
					resources.add(converter.buildSessionControlResource());
				}
			} //end if farm selected
			// The query's own filter is applied last, so the selection flags only limit what is
			// fetched; the final resource list still honours every rule.
			Resource[] resourceArray = query.filter((Resource[]) resources.toArray(new Resource[0]));
			
			PerfTimer.record("MPSSource.findResources(Done - " + farmConfig.getName() + ")");
			
			if (LAUNCH_TRACING_ENABLED)
			{
				Trace.trace(this, "Found " + resourceArray.Length + "(" + resources.size() + ") resources for " + query.ToString());
			}
			
			return new QueryResult(resourceArray, status);
		}
		
		/// <summary> Find all apps with session instances including reconnectable sessions
		/// A clean session cache is used when clearClientName is true - this indirectly
		/// implements special caching for X32 clients for ICA Client Name overriding
		/// </summary>
		private AppSet findReconnectApps(Context env, bool wantActive, bool useClientName)
		{
			AppSet appSet = null;
			

			// timed session cache for clients that fail to respond

			if (timedAppSessionCache != null)
			{
				// The timed cache is checked first and is keyed by access token, so it survives
				// across screens, unlike the per-screen cache below.
				SessionCache sessCache = timedAppSessionCache.get(env.getAccessToken(farmConfig.getName()));
				if (sessCache != null)
				{
					appSet = sessCache.getSessions(wantActive);
					if (appSet != null)
					{
						if (LAUNCH_TRACING_ENABLED)
						{
							Trace.trace(this, "findReconnectApps for user " + getDebugUserkey(env) + " at " + getDebugTime() + " wantActive=" + (wantActive?"true":"false") + " found in TimedSessionCache");
						}
						return appSet;
					}
				}
			}

			SessionCache appCache = getAppSessionCache(env);
			// Active and disconnected-only results are stored separately, so a cached set for one
			// kind never answers a request for the other.
			appSet = appCache.getSessions(wantActive); //stores the previously looked up set of active or disconnected sessions
			if (appSet != null)
			{
				if (LAUNCH_TRACING_ENABLED)
				{
					Trace.trace(this, "findReconnectApps for user " + getDebugUserkey(env) + " wantActive=" + (wantActive?"true":"false") + " found in AppSessionCache");
				}
				return appSet;
			}
			
			com.obrotro.authentication.tokens.AccessToken accessToken = env.getAccessToken(farmConfig.getName());
			if (accessToken == null)
				throw new com.obrotro.wing.AccessTokenRequiredException("Access token required to reconnect applications", farmConfig.getName(), this);
			
			try
			{
				appSet = farmFacade.getReconnectApps(env, accessToken, wantActive, useClientName);
			}
            catch (TransactionStatusException e)
			{
				AccessTokenException convException = AccessStatusConverter.convertToException(e, "Access token exception in reconnect transaction", accessToken, farmConfig.getName(), this, this);
				if (convException != null)
					throw convException;
				else
					throw new SourceIOException(e);
			}
			
			if (LAUNCH_TRACING_ENABLED)
			{
				Trace.trace(this, "findReconnectApps for user " + getDebugUserkey(env) + " at " + getDebugTime() + " wantActive=" + (wantActive?"true":"false") + " adding to session caches");
			}
			// Stored in the screen cache even when empty, so repeat calls on the same screen do
			// not go back to the farm.
			appCache.setSessions(appSet, wantActive);

			// insert session set into timed session cache
			if (timedAppSessionCache != null && appSet.getApps().size() > 0)
			{
				SessionCache timedCache = new SessionCache();
				timedCache.setSessions(appSet, wantActive);
				timedAppSessionCache.put(env.getAccessToken(farmConfig.getName()), timedCache);
			}
			
			return appSet;
		}
		
		/// <summary> This method retrieves the list of published items, caching the results based on the context</summary>
		/// <returns> The list of published applications
		/// </returns>
        private java.util.Vector findPublishedItems(Context env)
		{
			com.obrotro.authentication.tokens.AccessToken accessToken = env.getAccessToken(farmConfig.getName());
			if (accessToken == null)
				throw new com.obrotro.wing.AccessTokenRequiredException("ApplistTransaction needs an access token", getName(), this);
			
			DeviceInfo deviceInfo = env.getClientDeviceInfo();
			StringBuilder appListCacheKey = new StringBuilder(string.Concat(deviceInfo.getAddress(globalConfig.getTrustClientSuppliedAddresses()), ',', deviceInfo.getClientName()));
			appListCacheKey.Append(',');
			appListCacheKey.Append(clientTypeList.contains(ClientType.RADE) ? "rade" : "not-rade");
			
			//Grab the cache based on namespace.  This will vary based on farm, available transactions, and config options.
			AppsCache cache = getAppsCache(env); //calls unique cacheNamespace which is based on farm name.
			java.util.Vector apps = cache.getApps(accessToken, appListCacheKey.ToString());
			
			if (apps == null)
			{
				try
				{
					apps = farmFacade.findPublishedItemsNoDetails(env.getClientDeviceInfo(), accessToken, env.getAccessConditions());
				}
                catch (TransactionStatusException e)
				{
					AccessTokenException convException = AccessStatusConverter.convertToException(e, "Access token problem in ApplistTransaction", accessToken, getName(), this, this);
					if (convException != null)
						throw convException;
					else
						throw new SourceIOException(e);
				}
				
				//GOAL 1: GET THE DETAILS.  FORTUNATELY AN ApplListTransaction ALREADY GETS BACK WHETHER
				//WE HAVE DETAILS CACHED ALREADY OR NOT.  NEW LEAN IMPL IS
				//if (!haveDetails() && someAppNeedsDetails() )  <== IMPLICITLY TRUE
				//   missingDetails = appsInListWithNoDetails() <== WE ASK FOR DETAILS IF MISSING OR OVER 30 MIN OLD
				//   requestDetailsForApps(missingDetails)      <== IF MISSING THEN THEY WERE CONSIDERED OUT OF DATE & SOON WILL BE GOTTEN
				//   haveDetails <== WA LAH NOW
				int[] appsWithoutDetails = new int[apps.size()];
				System.String[] appNames = new System.String[apps.size()];
				int numOfAppsWithoutDetails = 0;
				for (int i = 0; i < apps.size(); i++)
				{
                    App app = (App) apps.elementAt(i);
                    // Details are keyed by name and sequence number, so a changed sequence number
                    // on the farm misses the cache and forces a fresh details request.
                    App details = detailsCache.getAppDetails(app.getAppName(), app.getSequenceNum());
					if (details != null)
						app.setDetails(details);
					else
					{
						appsWithoutDetails[numOfAppsWithoutDetails] = i;
						appNames[numOfAppsWithoutDetails] = app.getAppName();
						numOfAppsWithoutDetails++;
					}
				}
				
				//GOAL 2: REQUEST DETAILS FOR APPS NOT FOUND IN TIME CACHE VIA DETAILED TRANSACTION
				
				if (numOfAppsWithoutDetails > 0)
				{
                    java.util.Map detailedApps = null;
					try
					{
						detailedApps = farmFacade.findPublishedItemDetails(appNames);
					}
                    catch (TransactionStatusException e)
					{
						throw new SourceIOException("failure requesting icons for applications", e);
					}
					// Fewer entries than requested is an error; more is tolerated, and each
					// requested name is still checked individually below.
					if (detailedApps.size() < numOfAppsWithoutDetails)
						throw new SourceIOException("The number of app details returned is not the number requested");
					
					for (int i = 0; i < numOfAppsWithoutDetails; i++)
					{
						com.obrotro.wing.core.xmlclient.types.App appToSet = (com.obrotro.wing.core.xmlclient.types.App) apps.elementAt(appsWithoutDetails[i]);
						com.obrotro.wing.core.xmlclient.types.App appDetailsStored = (com.obrotro.wing.core.xmlclient.types.App) detailedApps.get(appToSet.getAppName());
						
						if (appDetailsStored == null)
							throw new SourceIOException("The details of app " + appToSet.getAppName() + " were requested, but not returned");
						
						//set the details in the cache, namespaced by app name
						detailsCache.putAppDetails(appNames[i], appDetailsStored.getSequenceNum(), appDetailsStored);
						
						//also set the details on the app
						appToSet.setDetails(appDetailsStored);
					}
				} //end if number of apps without details is > 0
				
				//SET THE APPS INTO, em, THE CACHE
				
				//CONTAINED APP LISTS INCLUDE INSTANCE DETAILS,
				//NOT EFFICIENT (TO PUT AND GET ONLY)                
				cache.putApps(accessToken, appListCacheKey.ToString(), apps);
			}
			//App list from published apps.  (apps includes details).
			return apps;
		}
		
		/// <summary> Find a specific published application by name</summary>
		/// <param name="name">the application name
		/// </param>
		/// <returns>  an App instance or null
		/// where there isn't
		/// </returns>
        private App findPublishedItem(Context env, System.String name)
		{
			// this only calls findPublishedItems right now, which could be made more efficient
            java.util.Vector appVector = findPublishedItems(env);

            java.util.Enumeration appDetailsEnum = appVector.elements();
			while (appDetailsEnum.hasMoreElements())
			{
                com.obrotro.wing.core.xmlclient.types.App tempApp = (com.obrotro.wing.core.xmlclient.types.App)appDetailsEnum.nextElement();

				// Returns the first app whose name matches exactly (case-sensitive); null apps in
				// the vector are skipped.
				if (tempApp != null && name.Equals(tempApp.getAppName()))
				{
					return tempApp;
                }
			}
			
			return null;
		}
		
		/// <summary> Given a vector of applications, search for each one in the list of published applications.
		/// If it is found, create a resource for it.  If not, do not create a screen resource.
		/// </summary>
		/// <param name="env">the Context
		/// </param>
        /// <param name="apps">   list of application
		/// </param>
		/// <param name="converter">the ResourceConverter
		/// </param>
		/// <exception cref=""> SourceIOException</exception>
		/// <exception cref=""> AccessTokenException</exception>
		/// <returns> an ArrayList of Resources
		/// </returns>
        private java.util.ArrayList buildSessionResources(Context env, java.util.Vector apps, ResourceConverter converter)
		{
			java.util.ArrayList resources = new java.util.ArrayList();            

            int n = apps.size();
            for (int i = 0; i < n; i ++)
            {
                App s = (App)apps.elementAt(i);
                // Each session triggers findPublishedItems, which is normally a cache hit after
                // the first lookup in the same request.
                App app = findPublishedItem(env, s.getAppName());

                //the app might not exist
                if (app == null)
                {
                    log(env,
                        MessageType.WARNING,
                        STR_SESSION_WITH_NO_APP,
                        "" + s.getPublisherName() + ":" + s.getHostIdType() + ":" + s.getHostId() + ":" + s.getSessionId(),
                        s.getAppName());
                }
                else
                {
                    Resource resource = converter.buildSessionResource(s, app);
                    resources.add(resource);
                }
            }

            return resources;
        }
		
		/// <summary> Get the cache namespace for this object and farm</summary>
		private System.String getCacheNamespace()
		{
			// Including the farm name keeps caches of different farms apart within the same user
			// cache map.
			return "Obrotro.MPSSource." + farmConfig.getName();
		}
		
		/// <summary> Get the user app cache for this farm and user</summary>
		private AppsCache getAppsCache(Context env)
		{
			java.util.Map cache = env.getCache(appCacheType);
			System.String key = getCacheNamespace() + ".UserAppCache";
			//Holds cached info about applications:<userkey, Vector of AppSummary> pairs.
			AppsCache userAppCache = null;
			// Locking the shared map makes get-or-create atomic, so concurrent requests for one
			// user share a single AppsCache.
			lock (cache)
			{
				userAppCache = (AppsCache) cache.get(key);
				if (userAppCache == null)
				{
					userAppCache = new AppsCache();
					// The key is interned, so equal namespace strings share one instance.
					cache.put(string.Intern(key), userAppCache);
				}
			}
			return userAppCache;
		}
		
		/// <summary> Get the applications + session cache for this farm and user</summary>
		private SessionCache getAppSessionCache(Context env)
		{
			// This cache is per screen, unlike the app cache, whose lifetime depends on the
			// configured cache type.
			java.util.Map cache = env.getScreenCache();
			System.String key = getCacheNamespace() + ".UserAppSessionCache";
			//Holds cached info about sessions:<userkey, <Vector of AppSummary, Vector of Session>> pairs.
			SessionCache userSessionCache = null;
			lock (cache)
			{
				userSessionCache = (SessionCache) cache.get(key);
				if (userSessionCache == null)
				{
					userSessionCache = new SessionCache();
					cache.put(key, userSessionCache);
				}
			}
			return userSessionCache;
		}
		
		/// <summary> Get a name for a user.  This is safe for debugging output as no sensitive information
		/// is shown.  The format is currently "username", but the actual format should not be assumed
		/// to be stable.
		/// </summary>
		/// <param name="env">the context containing the user.
		/// </param>
		private System.String getDebugUsername(Context env)
		{
			System.String debugName = "<unknown>";
			com.obrotro.authentication.tokens.AccessToken accessToken = env.getAccessToken(farmConfig.getName());
			if (accessToken != null)
				debugName = accessToken.getUserIdentity();
			return debugName;
		}
		
		/// <summary> Get a key for a user.  This is safe for debugging output as no sensitive information
		/// is shown.  The format is currently "username:domain", but the actual format should not
		/// be assumed to be stable.
		/// </summary>
		/// <param name="env">the context containing the user.
		/// </param>
		private System.String getDebugUserkey(Context env)
		{
			System.String debugKey = "<null>";
            UserKey node_key = UserKey.makeUserKey(env.getAccessToken(farmConfig.getName()));
			if (node_key != null)
                debugKey = node_key.ToString();
			return debugKey;
		}
		
		/// <summary> Get a the current time.  The format is safe for debugging output.
		/// </summary>
		private System.String getDebugTime()
		{
			java.util.Date now = new java.util.Date();
			java.text.SimpleDateFormat format = new java.text.SimpleDateFormat("H:mm:ss.SSSS");
			return format.format(now);
		}
		
		/// <summary> Cross package helper to log audit messages.
		/// 
		/// </summary>
		/// <param name="userEnv">the user's Context.
		/// </param>
		/// <param name="type">   audit message type
		/// </param>
		/// <param name="key">    audit message key
		/// </param>
		/// <param name="arg1">   message argument
		/// </param>
		/// <param name="arg2">   message argument
		/// </param>
        private void  log(Context userEnv, MessageType type, System.String key, System.Object arg1, System.Object arg2)
		{
            // Logs through the static environment's diagnostic logger; userEnv only supplies the
            // user name shown in the message.
            Logger diagnostic = env.getDiagnosticLogger();
            diagnostic.log(this, type,
                    new LocalizableString(env.getResourceBundleFactory(RESBUNDLE),
                            key,
                            new System.Object[]{getDebugUsername(userEnv), arg1, arg2})
            );
		}
		
		
		//
		// Component API
		//
		
		/// <summary> Get a short description of a component type</summary>
		/// <returns> description - a string containing a description of the component type.
		/// </returns>
		public virtual System.String getComponentDescription()
		{
			return DESCRIPTION;
		}
		
		/// <summary> Get component major version number</summary>
		/// <returns>  an int containing the component major version.
		/// </returns>
		public virtual int getComponentVersionMajor()
		{
            return 3;
		}
		
		/// <summary> Get component minor version number</summary>
		/// <returns>  an int containing the component minor version.
		/// </returns>
		public virtual int getComponentVersionMinor()
		{
            return 1;
		}
		
		/// <summary> Get component revision version number</summary>
		/// <returns>  an long containing the component revision version.
		/// </returns>
		public virtual long getComponentRevision()
		{
			return 0;
		}
		
		/// <summary> Get component vendor name</summary>
		/// <returns>  a string containing the component vendor name.
		/// </returns>
		public virtual System.String getComponentVendor()
		{
			return "Obrotro Systems Inc.";
		}
		
		/// <summary> Get any child Components that this Component may have.</summary>
		/// <returns> array of Components
		/// </returns>
		public virtual Component[] getChildComponents()
		{
			return new Component[0];
		}
		
		
		/// <summary> Determine if the this object is still alive.
		/// 
		/// Things that are alive are usable until they are dispose()d of.
		/// </summary>
		/// <returns>  true if the object has not yet been dispose()d of
		/// </returns>
		private bool isAlive()
		{
			// A null facade is the only marker of disposal; nothing else is cleared by dispose().
			return farmFacade != null;
		}
		
		/// <summary> Makes sure that this object is alive (otherwise, an exception is thrown).</summary>
		private void  alive()
		{
			if (!isAlive())
				throw new java.lang.IllegalStateException("MPSSourceImpl object used after disposal");
		}
		
		private MPSFarmFacade farmFacade;
		private MPSFarmConfig farmConfig;
		private GlobalConfiguration globalConfig;
		private StaticEnvironmentAdaptor env;
		private AppDetailsCache detailsCache;
        private TimedAppSessionCache timedAppSessionCache;
		private CacheType appCacheType;
		private java.util.List clientTypeList;
		
		// 1 minute
		private const long DEFAULT_APP_SESSION_CACHE_VALIDITY_PERIOD = 60000L; //in msec
		
		// Static variables
		
		private const System.String DESCRIPTION = "Obrotro Presentation Server Source";
		
		private const System.String RESBUNDLE = "mpssourceimpl_strings";
		private const System.String STR_SESSION_WITH_NO_APP = "MPSSource.AppData.SessionWithNoApp";
		
		private static readonly bool LAUNCH_TRACING_ENABLED = Trace.enabled("Launch");
	}
}
