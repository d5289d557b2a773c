namespace com.obrotro.wing.pnagentimpl
{
	using System;

	using AccessToken = com.obrotro.authentication.tokens.AccessToken;
	using PNAgentResourceRequest = com.obrotro.xml.PNAgentProtocol.PNAgentResourceRequest;
	using AccessPrefs = com.obrotro.wing.AccessPrefs;
	using AccessTokenConverter = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter;
	using Resource = com.obrotro.wing.core.Resource;
	using Provider = com.obrotro.wing.core.Provider;
	using Source = com.obrotro.wing.core.Source;
	using Context = com.obrotro.wing.core.Context;
	using DeviceInfo = com.obrotro.wing.DeviceInfo;
	using AppLaunchParams = com.obrotro.wing.AppLaunchParams;
	using CommonAppLaunchInfo = com.obrotro.wing.CommonAppLaunchInfo;
	using AppLaunchInfo = com.obrotro.wing.AppLaunchInfo;
	using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;
	using _RequestContext = com.obrotro.wing.pnagent.RequestContext;
	using MPSLaunch = com.obrotro.wing.core.mpssource.MPSLaunch;
	using ClientType = com.obrotro.wing.types.ClientType;
	using AppDisplaySize = com.obrotro.wing.types.AppDisplaySize;
	using AudioQuality = com.obrotro.wing.types.AudioQuality;
	using ColorDepth = com.obrotro.wing.types.ColorDepth;
	using KeyPassthroughOption = com.obrotro.wing.types.KeyPassthroughOption;
	using Address = com.obrotro.wing.types.Address;
	using ICAFile = com.obrotro.wing.ICAFile;
	using RADFile = com.obrotro.wing.RADFile;
	using StreamedAppLaunchInfo = com.obrotro.wing.StreamedAppLaunchInfo;
	using ResourceUnavailableException = com.obrotro.wing.ResourceUnavailableException;
	using FarmBinding = com.obrotro.wing.webpn.FarmBinding;
	using AccessConditions = com.obrotro.wing.types.AccessConditions;
	using CacheType = com.obrotro.wing.core.CacheType;
	using SourceIOException = com.obrotro.wing.SourceIOException;
	using UnsupportedResourceOperationException = com.obrotro.wing.UnsupportedResourceOperationException;
	using Support = com.obrotro.wing.facadesupport.Support;
	using Strings = com.obrotro.wing.util.Strings;
	using FileNames = com.obrotro.wing.util.FileNames;
	using com.obrotro.wing.pnagent;
	using com.obrotro.wing.facadesupport;
	using com.obrotro.wing.util;
	using com.obrotro.wing.core;
	using Trace=com.obrotro.wi.util.Trace;
	using com.ms.vjsharp.cor;

	using lang = com.ms.vjsharp.lang;
	
	[JavaFlags(32)] 
	[JavaInterfaces("1;com/obrotro/wing/pnagent/LaunchRequest;")]
	public class LaunchRequestImpl : com.obrotro.wing.pnagent.LaunchRequest
	{
		private _RequestContext requestContext;
		private Provider engine;
		private String appName;
		private String farmName;
		private bool isReconnect;
		private String reconnectId;
		private Context coreContext;
		private String icaTemplateFileName;
		private java.util.Set clientTypes;
		
		// Tracing defaults.
		private static readonly bool LAUNCH_TRACING_ENABLED = true;
		
		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/obrotro/wing/AccessTokenInvalidException;")]
		public LaunchRequestImpl(PNAgentServiceImpl service, AccessToken overrideToken, PNAgentResourceRequest parr, Provider engine, Source[] farms, java.util.Map properties)
		{
			// Every request needs a protocol request, a provider and a farm list; the service may
			// be null, which only skips token verification further down.
			if ((parr == null) || (engine == null) || (farms == null))
			{
				throw new java.lang.IllegalArgumentException("LaunchRequestImpl cannot take a null param");
			}
			// A missing or empty resource string fails here, before any token or context work,
			// because both the new-launch and reconnect paths below read it.
			if ((parr.Resource == null) || (parr.Resource.Length == 0))
			{
				throw new java.lang.IllegalArgumentException("PNAgentResourceRequest:Resource cannot be null");
			}
			
			this.engine = engine;
			
			// Find all relevant client types - need for target choice.
			clientTypes = new java.util.HashSet(5);
			// With no client types listed, the set holds exactly ICA_30; a non-null but empty
			// array instead leaves the set empty.
			if (parr.ClientType == null)
			{
				// Null means ICA 30 - exactly one target only.
				clientTypes.add(ClientType.ICA_30);
			}
			else
			{
				for (int i = 0; i < parr.ClientType.Length; i++)
				{
					// Names that fromString does not recognise come back null and are dropped, and
					// the set absorbs duplicates, so "ICA_30" given twice yields one entry.
					ClientType ct=ClientType.fromString(parr.ClientType[i]);
					if (ct == null)
						continue;
					clientTypes.add(ct);
				}
			}
			
			// Now look at the resource.
			AccessToken token;
			// The override token wins even when credentials are also present in the request;
			// credentials are converted only when no override is given.
			if (overrideToken != null)
				token = overrideToken;
			// special case:bps will send accesstoken in PNAgentResourceRequest
			//so when farm is not realistic, costruct accesstoken from there
			else if( parr.Credentials != null)
			{
				token = AccessTokenConverter.credentialsToAccessToken(parr.Credentials);
			}
			else
			{
				throw new java.lang.IllegalArgumentException("AccessToken must not be null");
			}
			// Verification happens before the request context is built, so an invalid token throws
			// AccessTokenInvalidException and no context is created.
			if (service != null)
			{
				service.verifyAccessToken(token);
			}
			this.requestContext = new RequestContextImpl(token, farms);
			
			if (parr.ClientName != null)
			{	String clientName = parr.ClientName;
				requestContext.getClientDevice().setClientName(clientName);
			}
			
			// If they supplied a PNAgent-style hostaddress, set that up as
			// the supplied address in the context's DeviceInfo.  Note that
			// they should also be supplying this address via HTTP "VIA"
			// headers.  Old PNAgent versions might only have set it as a
			// PNAgent-style hostaddress here, so that's why we handle it here.
			if (parr.ClientAddress != null && Strings.isValidString(parr.ClientAddress, false, false, false, "0123456789abcdefABCDEF:."))
			{
				// A little funny here: the string->Address constructor assumes IP address format,
				// so even though earlier PNAgent versions sent a "IPV4:" header, it shouldn't
				// be included in the address as passed to the constructor.  Note that
				// hostaddresses can also be other things like "AT:".  (And it's unfortunate
				// that this format isn't more structured, because right now we've no way to
				// determine if this little field in the XML request contains an IP address,
				// an AT address, an IPV4 address, some other window system hostaddress, or
				// whatever.)
				Address addr = new Address(parr.ClientAddress);
				requestContext.getClientDevice().setSuppliedAddress(addr);
			}
			
			// Setup the AccessPrefs too.
			AccessPrefs accessPrefs = requestContext.getAccessPrefs();
			// Without ICA options the display, audio, colour, key passthrough and folder
			// redirection prefs keep whatever RequestContextImpl initialised them to.
			if (parr.ICA_Options != null)
			{
				AppDisplaySize appDisplaySize = Support.pnaDisplaySizeToAppDisplaySize(parr.ICA_Options.DisplaySize);
				accessPrefs.setAppDisplaySize(appDisplaySize);
				
				// The seamless flag and the display size both come from the one DisplaySize field.
				bool seamless = Support.pnaDisplaySizeToSeamlessFlag(parr.ICA_Options.DisplaySize);
				accessPrefs.setSeamless(new java.lang.Boolean(seamless));
				
				AudioQuality audioQuality = Support.pnaAudioToAudioQuality(parr.ICA_Options.Audio);
				accessPrefs.setAudioQuality(audioQuality);
				
				ColorDepth colorDepth = Support.pnaColorDepthToColorDepth(parr.ICA_Options.ColorDepth);
				accessPrefs.setColorDepth(colorDepth);
				
				// A template name that fails the safety check rejects the whole request rather
				// than falling back to no template.
				if (parr.ICA_Options.ICA_TemplateFile != null)
				{
					if (isSafeTemplateICAFileName(parr.ICA_Options.ICA_TemplateFile))
					{
						this.icaTemplateFileName = parr.ICA_Options.ICA_TemplateFile;
					}
					else
					{
						throw new java.lang.IllegalArgumentException("Unsafe ICA template file name");
					}
				}
				
				KeyPassthroughOption keyPassthroughOption = Support.pnaKeyPassthroughToKeyPassthroughOption(parr.ICA_Options.TransparentKeyPassthrough);
				if (LAUNCH_TRACING_ENABLED)
				{
					Trace.trace(this,"LaunchRequestImpl: requested keyPassthroughOption=" + keyPassthroughOption);
				}
				accessPrefs.setKeyPassthroughOption(keyPassthroughOption);
				
				// Folder redirection is set only when the client sent the element; otherwise the
				// pref is left untouched.
				if (parr.ICA_Options.SpecialFolderRedirection != null)
				{
					accessPrefs.setSpecialFolderRedirectionEnabled(new java.lang.Boolean(parr.ICA_Options.SpecialFolderRedirection.Enabled));
				}
			}
			
			// Now set the logon method
			if (parr.LogonMethod != null && (parr.LogonMethod.Equals("sson", StringComparison.OrdinalIgnoreCase) || parr.LogonMethod.Equals("smartcard_sson", StringComparison.OrdinalIgnoreCase)))
			{
				accessPrefs.setPassthroughAuth(java.lang.Boolean.TRUE);
			}
			else
			{
				accessPrefs.setPassthroughAuth(java.lang.Boolean.FALSE);
			}
			
			// And the smartcard UI hint
			if (parr.LogonMethod != null && (parr.LogonMethod.Equals("smartcard_prompt", StringComparison.OrdinalIgnoreCase) || parr.LogonMethod.Equals("smartcard_sson", StringComparison.OrdinalIgnoreCase)))
			{
				accessPrefs.setSmartCardAuth(java.lang.Boolean.TRUE);
			}
			else
			{
				accessPrefs.setSmartCardAuth(java.lang.Boolean.FALSE);
			}
			
			if (LAUNCH_TRACING_ENABLED)
			{
				Trace.trace(this,"LaunchRequestImpl: accessPrefs=" + accessPrefs);
			}
			
			// Now we carry on preparing for the next steps.
			this.coreContext = new PNACoreContextImpl(requestContext.getActiveFarms(), requestContext.getClientDevice(), accessPrefs);
			
			// HostId is only a switch here: when present, the resource string is used as the
			// session id to reconnect to, and app and farm names stay null.
			if (parr.HostId == null)
			{
				// New launch request
				this.isReconnect = false;
				
				Support.AppAndFarm appAndFarm = Support.extractAppAndFarm(parr.Resource);
				
				this.appName = appAndFarm.appName;
				this.farmName = appAndFarm.farmName;
			}
			else
			{
				// Reconnect
				this.isReconnect = true;
				this.reconnectId = parr.Resource;
			}
		}
		
		
		[JavaThrownExceptions("3;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/AccessTokenException;com/obrotro/wing/NoSuchResourceException;")]
		private Resource getCoreResource()
		{
			// Lookup uses the session id for reconnects and app plus farm for new launches,
			// matching what the constructor filled in.
			try
			{
				if (isReconnect)
				{
					return Support.getCoreResource(reconnectId, engine, coreContext);
				}
				else
				{
					return Support.getCoreResource(appName, farmName, engine, coreContext);
				}
			}
			catch (SourceIOException e)
			{
				if (LAUNCH_TRACING_ENABLED)
				{
					Trace.trace(this,"getCoreResource - failed to find resource", e);
				}
				// SourceIOException is turned into ResourceUnavailableException; on a reconnect
				// appName is null, so the message reads "null".
				throw new ResourceUnavailableException("Failure looking for resource " + appName, null, e);
			}
		}
		
		[JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/NoSuchResourceException;")]
		virtual public ResourceInfo getTarget()
		{
			return Support.makeInfoObject(getCoreResource());
		}
		
		[JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;com/obrotro/wing/NoSuchResourceException;")]
		virtual public CommonAppLaunchInfo launchApp(AppLaunchParams appLaunchParams)
		{
			ClientType clientType = appLaunchParams.getLaunchClientType();
			// Only ICA_30 and RADE launches are accepted, whatever client types the request
			// announced.
			if (clientType != ClientType.ICA_30 && clientType != ClientType.RADE)
			{
				throw new java.lang.UnsupportedOperationException("ClientType not supported: " + clientType);
			}
			
			// The resource is looked up again on every call, so a resource that vanished since
			// getTarget surfaces here.
			MPSLaunch launcher = (MPSLaunch) getCoreResource().getBehavior("Obrotro.MPS.Launch");
			if (launcher == null)
			{
				throw new UnsupportedResourceOperationException("Resource does not have launch behavior", appName);
			}
			
			CommonAppLaunchInfo clinfo = null;
			java.util.HashMap hashtable = new java.util.HashMap(5);
			
			try
			{
				// A fresh map is passed for each launch, so nothing carries over between launches.
				clinfo = launcher.launch(hashtable, coreContext, appLaunchParams);
			}
			catch (SourceIOException e)
			{
				if (LAUNCH_TRACING_ENABLED)
				{
					Trace.trace(this,"launchApp - failed to launch app", e);
				}
				throw new ResourceUnavailableException(appName + " is not available", appName, e);
			}
			
			return clinfo;
		}
		
		
		virtual public ICAFile convertToICAFile(AppLaunchInfo launchInfo, ICAFile defaults, ICAFile overrides)
		{
			return Support.convertToICAFile(launchInfo, defaults, overrides);
		}
		
		virtual public RADFile convertToRADFile(StreamedAppLaunchInfo launchInfo)
		{
			return Support.convertToRADFile(launchInfo);
		}
		
		public virtual com.obrotro.wing.pnagent.RequestContext getContext()
		{
			return requestContext;
		}
		
		virtual public String getICATemplateFileName()
		{
			return this.icaTemplateFileName;
		}
		
		virtual public java.util.Set getClientTypes()
		{
			return this.clientTypes;
		}
		
		private bool isSafeTemplateICAFileName(String name)
		{
			// FileNames.isSafe checks for "..", which we want to disallow
			// always, as well as only allowing ICA files.
			return FileNames.isSafe(name, ".ica");
		}
		
		
		virtual public String getResourceId()
		{
			String resourceId;
			if (isReconnect)
			{
				// Gives a readable id for the request, built from the session id or from the farm
				// and app names depending on the mode.
				resourceId = "Session: " + reconnectId;
			}
			else
			{
				resourceId = "Farm: " + farmName + " App: " + appName;
			}
			return resourceId;
		}

		/// <summary>
		/// Duplicates this instance.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return lang.ObjectImpl.jloToString(this);
		}
	}


	/// <summary>Defines a Context, which carries all the contextual information needed for a
	/// call to a Source.
	/// </summary>
	[JavaInterfaces("1;com/obrotro/wing/core/Context;")]
	[JavaFlags(32)] 
	public  class PNACoreContextImpl : Context
	{
		virtual public java.util.Map getScreenCache()
		{
			return screenCache;
		}
		private java.util.Set activeFarms = null;
		private DeviceInfo clientDeviceInfo = null;
		private AccessPrefs accessPrefs = null;
		private UserEnvironmentAdaptor envAdaptor = null;
		private java.util.Map operationCache = null;
		private java.util.Map screenCache = null;
		
		public PNACoreContextImpl(java.util.Set activeFarms, DeviceInfo deviceInfo, AccessPrefs accessPrefs)
		{
			// The adaptor is created before the null check, so one is built even when the
			// constructor then throws.
			envAdaptor = new SynchronizedUserEnvironmentAdaptor(new PNAUserEnvironmentAdaptor());
			
			if ((activeFarms == null) || (deviceInfo == null) || (accessPrefs == null))
			{
				throw new java.lang.IllegalArgumentException("PNACoreContextImpl ctor cannot take a null param");
			}
			this.activeFarms = activeFarms;
			clientDeviceInfo = new DeviceInfoReadOnlyWrapper(deviceInfo);
			this.accessPrefs = new AccessPrefsReadOnlyWrapper(accessPrefs);
			// Both caches are synchronized maps because one context can be used from several
			// threads.
			operationCache = java.util.Collections.synchronizedMap(new java.util.HashMap());
			screenCache = java.util.Collections.synchronizedMap(new java.util.HashMap());
		}
		
		/// <summary>Gets the access token for the named farm.
		/// This should return null if the farm is not active (or does not exist in the farm list)
		/// </summary>
		public virtual AccessToken getAccessToken(String sourceName)
		{
			java.util.Iterator farms = activeFarms.iterator();
			while (farms.hasNext())
			{
				FarmBinding farm = (FarmBinding)farms.next();
				// Farm names must match exactly, case included, and the first matching farm wins;
				// a null sourceName throws instead of returning null.
				if (sourceName.Equals(farm.getFarmName()))
				{
					return farm.getAccessToken();
				}
			}
			return null;
		}
		
		/// <summary>"Returns the access conditions for this session, such as requested
		/// seamlessness, application window size, client color depth, audio quality,
		/// etc."
		/// </summary>
		/// <returns> always null, as no access conditions are supplied.
		/// </returns>
		public virtual AccessConditions getAccessConditions()
		{
			return null;
		}
		
		/// <summary>The device being used to talk to Wing.</summary>
		public virtual DeviceInfo getClientDeviceInfo()
		{
			return clientDeviceInfo;
		}
		
		/// <summary>The access preferences requested by the user.</summary>
		public virtual AccessPrefs getAccessPrefs()
		{
			return accessPrefs;
		}
		
		/// <summary>Returns an environment adaptor for accessing persistent state for a
		/// user.
		/// </summary>
		public virtual UserEnvironmentAdaptor getUserEnvironment()
		{
			return envAdaptor;
		}
		
		/// <summary>Returns the cache corresponding to the named cache type.</summary>
		/// <exception cref="java.lang.IllegalArgumentException">cache type is unknown or not supported.
		/// 
		/// </exception>
		public virtual java.util.Map getCache(CacheType type)
		{
			// SESSION is served by the environment adaptor, so its lifetime is the adaptor's, not
			// this context's.
			if (CacheType.OPERATION == type)
			{
				return operationCache;
			}
			else if (CacheType.SCREEN == type)
			{
				return screenCache;
			}
			else if (CacheType.SESSION == type)
			{
				return envAdaptor.getSessionCache();
			}
			else
			{
				throw new java.lang.IllegalArgumentException("Unknown cache type: " + type);
			}
		}
		
		/// <summary>Returns a map that can be used for holding stateful information that is
		/// to be available during the invocation of one operation only.
		/// 
		/// 
		/// Synchronized - safe for multithreaded access
		/// 
		/// </summary>
		public virtual java.util.Map getOperationCache()
		{
			return operationCache;
		}

		/// <summary>
		/// Duplicates this instance.
		/// </summary>
		/// <returns></returns>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return lang.ObjectImpl.jloToString(this);
		}
	}
}
