/*
 * Builds the launch description for one published resource, going by the access method of the
 * requested client type: streaming builds a StreamedAppLaunchInfo, and remote access builds an
 * AppLaunchInfo. Both paths resolve a server address through getAddress and may then request a
 * launch reference through getLaunchRef. Only the remote path can also request a logon ticket
 * through getTicket and cache it under its ticket tag. The three request helpers send their work
 * to the owning source's farm facade and turn TransactionStatusException failures into
 * source-level exceptions. Each instance is bound to one source and one resource, and a static map
 * turns some error ids into desktop-unavailable error types.
 */
using java.util;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.util.serviceselector;
using com.obrotro.authentication;
using com.obrotro.authentication.tokens;

namespace com.obrotro.wing.core.mpssourceimpl
{
    public class MPSLaunchImpl : MPSLaunch
    {
        /// <summary>
        /// The source and resource are stored without null checks, so a null here only fails later,
        /// when launch first uses it.
        /// </summary>
        public MPSLaunchImpl(MPSSourceImpl mpsSource, 
                                  Resource resource)
        {
            this.mpsSource = mpsSource;
            this.resource = resource;
        }
        
        public virtual CommonAppLaunchInfo launch(HashMap @params, Context env, AppLaunchParams appLaunchParams)
        {
            CommonAppLaunchInfo launchInfo;
            
            // The resource lists the client types it accepts under this attribute, and a requested
            // type outside that list is rejected, with the resource's Id passed along for
            // reporting.
            List supportedList = Arrays.asList((object[])resource.getAttributeValues("Obrotro.MPS.AccessClient"));
            if (!supportedList.contains(appLaunchParams.getLaunchClientType())){
                throw new UnsupportedResourceOperationException("Cannot launch resource using ClientType "+appLaunchParams.getLaunchClientType(),
                                                                resource.getAttributeString("Obrotro.Id"));
            }
            // The access method picks the path: STREAMING goes to launchStreamed, REMOTE goes to
            // launchRemoted, and any other value throws IllegalArgumentException.
            AppAccessMethod accessMethod = appLaunchParams.getLaunchClientType().getAppAccessMethod();       
            
            if (accessMethod == AppAccessMethod.STREAMING)
            {
                launchInfo = launchStreamed(@params, env, appLaunchParams);
            }
            else if (accessMethod == AppAccessMethod.REMOTE)
            {
                launchInfo = launchRemoted(@params, env, appLaunchParams);
            }
            else
            {
                throw new java.lang.IllegalArgumentException("Unsupported AppAccessMethod: " + accessMethod);
            }
            
            return launchInfo;
        }
        
        /// <summary>
        /// Fills streaming details from resource attributes and resolves an address with URI
        /// addressing, no alternate address and no host or session ids. It then requires both a
        /// ticket tag and a RADE launch reference, and the reference becomes the launch ticket.
        /// </summary>
        private StreamedAppLaunchInfo launchStreamed(HashMap @params, Context env, AppLaunchParams appLaunchParams)
        {
            StreamedAppLaunchInfo launchInfo = new StreamedAppLaunchInfo();
            
            // Set the internalName
            launchInfo.setInternalName((string) resource.getAttribute("Obrotro.IdAtSource"));
            launchInfo.setFriendlyName((string) resource.getAttribute("Obrotro.DisplayName"));
            launchInfo.setExtraCmdLine((string) resource.getAttribute("Obrotro.MPS.RadeExtraCmdLine"));
            launchInfo.setRunSaferLevel((string) resource.getAttribute("Obrotro.MPS.RadeRunSaferLevel"));
            launchInfo.setPublisherName((string) resource.getAttribute("Obrotro.MPS.PublisherName"));
            launchInfo.setInitialApp((string) resource.getAttribute("Obrotro.MPS.RadeInitialApp"));
            
            StreamingLicenseType licenseType = (StreamingLicenseType) resource.getAttribute("Obrotro.MPS.RadeLicenseType");
            // A client that cannot launch offline streaming gets the online form of an offline
            // licence: OFFLINE becomes ONLINE and OFFLINE_STREAMING becomes ONLINE_STREAMING,
            // while other types pass through unchanged.
            if (!appLaunchParams.getSupportOfflineStreamingLaunch()) {
                if (licenseType == StreamingLicenseType.OFFLINE) {
                    licenseType = StreamingLicenseType.ONLINE;
                }
                else if (licenseType == StreamingLicenseType.OFFLINE_STREAMING) {
                    licenseType = StreamingLicenseType.ONLINE_STREAMING;
                }
            }
            
            launchInfo.setLicenseType(licenseType);
            
            // Get the address information
            AddressInfoAndMPSService addressAndService = getAddress(env, 
                (string) resource.getAttribute("Obrotro.IdAtSource"), 
                env.getClientDeviceInfo().getClientName(), 
                false, // use alternate
                MPSAddressingType.URI, 
                (string) resource.getAttribute("Obrotro.DisplayName"),
                null, // hostId
                null, // hostIdType
                null, // sessionId
                filterCookies((ClientCookie[]) resource.getAttribute("Obrotro.MPS.Cookies")),
                appLaunchParams.getLaunchClientType().ToString(),
                appLaunchParams.getLaunchRetryKey());
            AddressInfo addressInfo = addressAndService.getAddressInfo();
            MPSService mpsService = addressAndService.getMPSService();
        
            // The package location is only the host part of the resolved server address.
            launchInfo.setPackageLocation(addressInfo.getServerAddress().getHost().ToString());
            
            // Routing joins the source name and the ticket tag, so a source named Sales with tag
            // T1 gives "WIFarm:Sales,T1". It is set before the tag is checked below.
            launchInfo.setRouting("WIFarm:" + resource.getAttribute("Obrotro.NameOfSource") + "," +
                                  addressInfo.getTicketTag());
            
            // Request a launch reference via LaunchRef transaction
            string launchRef = null;
            string ticketTag = addressInfo.getTicketTag();
            // A missing or empty tag means the farm gives no tickets, so the farm name is logged
            // as an error and the streamed launch stops with SourceIOException.
            if (ticketTag == null || ticketTag.Length == 0) {
                StaticEnvironmentAdaptor staticAdaptor = mpsSource.getStaticAdaptor();
                LocalizableString msg = new LocalizableString(staticAdaptor.getResourceBundleFactory("mpssourceimpl_strings"), MSGKEY_NO_TICKETING, mpsSource.getFarmConfig().getName());
                staticAdaptor.getDiagnosticLogger().log(MessageType.ERROR, msg);
                throw new SourceIOException("Ticketing not supported");
            }
            else {
                // Streamed references use the RADE time-to-live and always send the user's
                // identity.
                int timeToLive = mpsSource.getFarmConfig().getRadeTicketTimeToLive();
                launchRef = getLaunchRef(env, LaunchType.RADE, ticketTag,
                                         timeToLive, true, mpsService);
                // A null reference is treated like missing ticketing: the same message is logged
                // and the launch fails.
                if (launchRef == null) {
                    StaticEnvironmentAdaptor staticAdaptor = mpsSource.getStaticAdaptor();
                    LocalizableString msg = new LocalizableString(staticAdaptor.getResourceBundleFactory("mpssourceimpl_strings"), MSGKEY_NO_TICKETING, mpsSource.getFarmConfig().getName());
                    staticAdaptor.getDiagnosticLogger().log(MessageType.ERROR, msg);
                    throw new SourceIOException("RADE launch references not supported");
                }
            }
            launchInfo.setLaunchTicket(launchRef);
            
            // The user identity comes from this source's access token, and when the converter
            // yields null, the user name, domain and domain type stay unset.
            AccountIdentity userIdentity = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter.getRadeAccountIdentity(env.getAccessToken(mpsSource.getName()));
            if (userIdentity != null)
            {
                launchInfo.setUserName(userIdentity.getAccount());
                launchInfo.setDomain(userIdentity.getAuthority());
                launchInfo.setDomainType(userIdentity.getAuthorityType());
            }
            
            return launchInfo;
        }
        
        /// <summary>
        /// Builds a remote launch from global settings and resource attributes, rejects disabled
        /// resources, and resolves the address, with optional overrides taken from params. It then
        /// decides whether to request a launch reference and whether to pass on a fresh logon
        /// ticket or the caller's own token.
        /// </summary>
        private AppLaunchInfo launchRemoted(HashMap @params, Context env, AppLaunchParams appLaunchParams)
        {
            AppLaunchInfo launchInfo = new AppLaunchInfo();
            bool isDesktop;
            
            // The client name is put into the launch only when the global setting overrides it;
            // otherwise the launch is told to leave it out.
            if (mpsSource.getGlobalConfig().getOverrideIcaClientname()) {
                launchInfo.setClientName(env.getClientDeviceInfo().getClientName());
                launchInfo.setIncludeClientName(true);
            }
            else {
                launchInfo.setIncludeClientName(false);
            }
            
            // Get global configured preferences
            launchInfo.setOverlayCredentialsWithTicket(
                mpsSource.getGlobalConfig().getOverlayAutologonCredsWithTicket());
            
            // Get the application audio quality
            launchInfo.setAudioQuality((AudioQuality) resource.getAttribute("Obrotro.MPS.AudioQuality"));
            
            // Get the application colors
            launchInfo.setColorDepth((ColorDepth) resource.getAttribute("Obrotro.MPS.ColorDepth"));
            
            // Get the application display size
            launchInfo.setPublishedDisplaySize((AppDisplaySize) resource.getAttribute("Obrotro.MPS.AppDisplaySize"));
            // The working display size starts out equal to the published size read from the same
            // attribute.
            launchInfo.setDisplaySize((AppDisplaySize) resource.getAttribute("Obrotro.MPS.AppDisplaySize"));

            // Get the encryption level
            launchInfo.setEncryptionLevel((EncryptionLevel) resource.getAttribute("Obrotro.MPS.Encryption"));
            
            // Set the internalName
            launchInfo.setInternalName((string) resource.getAttribute("Obrotro.IdAtSource"));
            launchInfo.setFriendlyName((string) resource.getAttribute("Obrotro.DisplayName"));
            
            // Set the application publisher
            launchInfo.setPublisherName((string) resource.getAttribute("Obrotro.MPS.PublisherName"));
            
            // Set the name of of the Source the application resides in
            launchInfo.setNameOfSource((string) resource.getAttribute("Obrotro.NameOfSource"));

            // Set characteristics of SSL encryption
            launchInfo.setSSLEnabled(resource.getBooleanAttribute("Obrotro.MPS.SSLEnabled", false));
            // SSL counts as enabled only when the resource attribute says so, since a missing
            // attribute defaults to false; the connection mode always comes from global config.
            launchInfo.setSSLConnectionMode(mpsSource.getGlobalConfig().getRequestClientSSLMode());
            
            // Set the characteristcis of a desktop
            isDesktop = resource.getBooleanAttribute("Obrotro.MPS.AppIsDesktop", false);
            launchInfo.setIsDesktop(isDesktop);
            bool desktopCanPowerOff = resource.getBooleanAttribute("Obrotro.MPS.DesktopCanPowerOff", false);
            launchInfo.setDesktopRestartAllowed(desktopCanPowerOff);
            
            // Make sure the resource is enabled
            if (!resource.getBooleanAttribute("Obrotro.Enabled", true))
            {
                StaticEnvironmentAdaptor staticAdaptor = mpsSource.getStaticAdaptor();
                LocalizableString msg = new LocalizableString(staticAdaptor.getResourceBundleFactory("mpssourceimpl_strings"), MSGKEY_DISABLED_APP, resource.getAttribute("Obrotro.IdAtSource"));
                staticAdaptor.getDiagnosticLogger().log(MessageType.WARNING, msg);
                throw new SourceIOException("User tried to launch a disabled application and was not caught.");
            }
            
            // Check for overriden use alternate address/services parameter
            java.lang.Boolean useAlternateAddress = null;
            MPSAddressingType requestedAddressType = null;
            // params may be null, and either key may be absent: UseAlternate then falls back to
            // false, and AddressType falls back to the globally configured resolution type.
            if (@params != null)
            {
                useAlternateAddress = (java.lang.Boolean) @params.get("UseAlternate");
                requestedAddressType = (MPSAddressingType) @params.get("AddressType");
            }
            if (requestedAddressType == null)
            {
                // Use globally configured addressing type
                requestedAddressType = mpsSource.getGlobalConfig().getMPSAddressResolutionType();
            }
            
            // Get the address information
            long requestStart = java.lang.System.currentTimeMillis();
            AddressInfoAndMPSService addressAndService = getAddress(env, 
                (string) resource.getAttribute("Obrotro.IdAtSource"), 
                env.getClientDeviceInfo().getClientName(), 
                (useAlternateAddress != null ? useAlternateAddress.booleanValue() : false),
                requestedAddressType, 
                (string) resource.getAttribute("Obrotro.DisplayName"),
                resource.getAttributeString("Obrotro.MPS.HostId"),
                resource.getAttributeString("Obrotro.MPS.HostId.Type"),
                resource.getAttributeString("Obrotro.MPS.SessionId"),
                filterCookies((ClientCookie[]) resource.getAttribute("Obrotro.MPS.Cookies")),
                appLaunchParams.getLaunchClientType().ToString(),
                appLaunchParams.getLaunchRetryKey());
            AddressInfo addressInfo = addressAndService.getAddressInfo();
            MPSService mpsService = addressAndService.getMPSService();
            
          
            // The address resolution time is basically the request duration of the
            // address transaction (assuming the launcher itself doesn't take time)
            launchInfo.setNameResolutionDuration(java.lang.System.currentTimeMillis() - requestStart);
            
            // Set the launch information
            launchInfo.setServerAddress((ServiceLocation) addressInfo.getServerAddress());
            launchInfo.setSSLAddress(addressInfo.getSSLRelayAddress());
            
            // CGP counts as enabled exactly when the address reply carries a CGP address.
            launchInfo.setCGPEnabled(addressInfo.getCGPAddress() != null);
            launchInfo.setCGPAddress(addressInfo.getCGPAddress());
            launchInfo.setInternalServerAddress(addressInfo.getServerAddress().getAddress());
            
            launchInfo.setMPSConnectionUsed(addressInfo.getConnection().getAddress());
            
            // Request a launch reference via LaunchRef transaction
            string launchRef = null;
            // The flags below decide whether to fetch a launch reference; each is read once, so
            // the later checks see the same values.
            bool requireLaunchReference = mpsSource.getGlobalConfig().getRequireLaunchReference();
            bool sendClientName = mpsSource.getGlobalConfig().getOverrideIcaClientname();
            string ticketTag = addressInfo.getTicketTag();
            bool hasTicketTag = ticketTag != null && ticketTag.Length != 0;
            bool globalTicketingEnabled = mpsSource.getFarmConfig().getUseTicketing();
            AccessToken accessToken = env.getAccessToken(mpsSource.getName());
            // Launch-reference capability is denied to guest tokens and to Windows tokens that
            // have ticketing turned off; every other token has it.
            bool hasLaunchRefCaps = 
                !((accessToken is GuestToken) || 
                ((accessToken is WindowsToken) && !((WindowsToken) accessToken).getUseTicketing())); 
            // Ticketing is required only when the farm uses ticketing, the reply has a tag, and
            // the token has launch-reference capability.
            bool ticketingRequired = globalTicketingEnabled && hasTicketTag && hasLaunchRefCaps;
            // For example, with no required reference, an overridden client name, a desktop
            // resource and farm ticketing off, ticketingRequired is false, so this is true.
            bool ticketTagCanBeUsedAsLaunchRef = 
                requireLaunchReference || !sendClientName || (isDesktop && !ticketingRequired);
            
            if (ticketTagCanBeUsedAsLaunchRef)
            {   
                if (hasTicketTag)
                {
                    int timeToLive = mpsSource.getFarmConfig().getTicketTimeToLive();
                    // don't send the user identity along with the launch reference for guest users
                    bool sendIdentity = !(env.getAccessToken(mpsSource.getName()) is GuestToken);
                    launchRef = getLaunchRef(env, LaunchType.ICA, ticketTag, 
                                         timeToLive, sendIdentity, mpsService);
                    // A null reference just leaves the launch reference unset; it is fatal only
                    // when the configuration requires one.
                    if (launchRef != null)
                    {
                        launchInfo.setLaunchReference(launchRef);
                    }
                }
            }
            
            // A required reference always makes the block above run, so this catches a missing tag
            // or a null reply.
            if (requireLaunchReference && launchInfo.getLaunchReference() == null)
            {
                throw new SourceIOException("Unable to obtain launch reference");
            }
            
            // Ensure our ticket is valid (i.e. it has a tag)
            if (globalTicketingEnabled)
            {
                if (!hasTicketTag)
                {
                    StaticEnvironmentAdaptor staticAdaptor = mpsSource.getStaticAdaptor();
                    LocalizableString msg = new LocalizableString(staticAdaptor.getResourceBundleFactory("mpssourceimpl_strings"), MSGKEY_NO_TICKETING, mpsSource.getFarmConfig().getName());
                    staticAdaptor.getDiagnosticLogger().log(MessageType.ERROR, msg);
                    throw new SourceIOException("Ticketing not supported");
                }
                if (hasLaunchRefCaps)
                {
                    // Request a ticket via ticket transaction
                    MPSAuthTicket ticket = null;
                    long ticketStart = java.lang.System.currentTimeMillis();
                    int timeToLive = mpsSource.getFarmConfig().getTicketTimeToLive();
                    // A RADE primary client stretches the ticket's life, so a ticket time-to-live
                    // of 200 plus a RADE time-to-live of 100 gives 300.
                    if (appLaunchParams.getPrimaryClientType() == ClientType.RADE)
                    {
                        timeToLive += mpsSource.getFarmConfig().getRadeTicketTimeToLive();
                    }
                    ticket = getTicket(env, TICKET_TYPE_CTX_LOGON, addressInfo.getTicketTag(), 
                            timeToLive, launchRef, mpsService);
                    // When no cache exists for this user, farm and token, the ticket is used
                    // without being stored, and a stored ticket keeps the same time-to-live.
                    TicketCache cache = TicketCache.getTicketCache(
                            env.getUserEnvironment(), mpsSource.getFarmConfig().getName(), accessToken);
                    if (cache != null)
                    {
                        // cache the ticket under its ticketTag
                        cache.storeTicketAndTag(
                                ticketTag, ticket.getTicketValue(), timeToLive);
                    }
                    
                    launchInfo.setTicketRequestDuration(java.lang.System.currentTimeMillis() - ticketStart);
                    
                    // Add the ticket to the launch
                    launchInfo.setAccessToken((AccessToken) ticket);
                }
                else
                {
                    launchInfo.setAccessToken(accessToken);
                }
            }
            else
            {
                // With farm ticketing off, the caller's own token is passed to the launch.
                launchInfo.setAccessToken(accessToken);
            }
            
            return launchInfo;
        }
        
        /// <summary>
        /// Keeps only cookies whose target is "next", ignoring case, as name and value pairs in
        /// their original order. A null array gives null, and no matches give an empty array.
        /// </summary>
        private NameValuePair[] filterCookies(ClientCookie[] cookies)
        {
            if (cookies == null) {
                return null;
            }
            
            List cookieList = new ArrayList();
            for (int i = 0; i < cookies.Length; i++){
                if("next".Equals(cookies[i].getTarget(), System.StringComparison.OrdinalIgnoreCase)){
                    cookieList.add(new NameValuePair(cookies[i].getName(), cookies[i].getValue()));
                }
            }
            return (NameValuePair[])cookieList.toArray(new NameValuePair[cookieList.size()]);
        }
        
        /// <summary>
        /// Needs this source's access token before sending the address request. Failures are
        /// checked in order, and the first match wins: Disallowed becomes PolicyException,
        /// ActiveSessionLimitReached becomes SessionLimitExceededException, then come mapped
        /// desktop errors, then access-token errors, and anything else is wrapped in
        /// SourceIOException.
        /// </summary>
        private AddressInfoAndMPSService getAddress(Context env, string appName, string clientName, bool alternate, 
                MPSAddressingType requestedAddressType, string friendlyName, string hostId, string hostIdType, string sessionId, NameValuePair[] cookies, string clientType, string retryKey)
        {
            AccessToken accessToken = env.getAccessToken(mpsSource.getName());
            if (accessToken == null) {
                throw new AccessTokenRequiredException("Access token required for address transaction", mpsSource.getName(), mpsSource);
            }
            
            try {
                return mpsSource.getFarmFacade().getAddress(env, accessToken, appName, 
                                         clientName, alternate, requestedAddressType, 
                                         friendlyName, hostId, hostIdType, sessionId, cookies, clientType, retryKey);
            }
            catch (TransactionStatusException tse)
            {   
                if ("Disallowed".Equals(tse.getErrorId())) {
                    throw new PolicyException("Launch disallowed", appName);
                }
                
                if ("ActiveSessionLimitReached".Equals(tse.getErrorId())) {
                    throw new SessionLimitExceededException();
                }
                
                DesktopUnavailableException due = convertToDesktopException(tse);
                if (due != null)
                {
                    throw due;
                }
                
                AccessTokenException ae = AccessStatusConverter.convertToException(
                    tse, "Access token exception in address transaction", accessToken, 
                    mpsSource.getName(), mpsSource, mpsSource);
                if (ae != null)
                {
                    throw ae;
                }
                
                throw new SourceIOException(tse);
            }
        }
        
        /// <summary>
        /// The token is fetched and required only when sendIdentity is true; otherwise null is
        /// sent, while the client name is always sent. The launch type goes out by its name, "Ica"
        /// or "Rade", and every transaction status failure becomes SourceIOException without any
        /// access-token conversion.
        /// </summary>
        private string getLaunchRef(Context ctxt, LaunchType launchType, 
                string ticketTag, int timeToLive, bool sendIdentity, 
                MPSService mpsService) 
        {
            try
            {
                AccessToken accessToken = null;
                string clientName = ctxt.getClientDeviceInfo().getClientName();
                if (sendIdentity)
                {
                    accessToken = ctxt.getAccessToken(mpsSource.getName());
                    if (accessToken == null) {
                        throw new AccessTokenRequiredException("Access token required for launch reference transaction", mpsSource.getName(), mpsSource);
                    }
                }
                
                return mpsSource.getFarmFacade().getLaunchRef(ctxt, launchType.getName(), 
                        ticketTag, timeToLive, clientName, accessToken, mpsService);
            }
            catch (TransactionStatusException tse)
            {   
                throw new SourceIOException(tse);
            }
        }
        
        /// <summary>
        /// Needs the access token, and transaction failures are first tried as access-token errors
        /// before being wrapped in SourceIOException.
        /// </summary>
        private MPSAuthTicket getTicket(Context env, string ticketType, 
                string ticketTag, int timeToLive, string launchReference, 
                MPSService mpsService) 
        {
            AccessToken accessToken = env.getAccessToken(mpsSource.getName());
            if (accessToken == null) {
                throw new AccessTokenRequiredException(
                        "Access token required for ticket transaction", 
                        mpsSource.getName(), mpsSource);
            }
            
            try
            {
                return mpsSource.getFarmFacade().getTicket(env, accessToken, 
                        ticketType, ticketTag, timeToLive, launchReference, mpsService);
            }
            catch (TransactionStatusException tse)
            {   
                AccessTokenException ae = AccessStatusConverter.convertToException(
                        tse, "Access token exception in ticket transaction", accessToken, 
                        mpsSource.getName(), mpsSource, mpsSource);
                if (ae != null)
                {
                    throw ae;
                }
                
                throw new SourceIOException(tse);
            }
        }
        
        /// <summary>
        /// The private constructor limits launch types to the two instances below, whose names are
        /// what the farm facade receives.
        /// </summary>
        private class LaunchType {
            private string name;
            private LaunchType(string name) {
                this.name = name;
            }
            public virtual string getName() {
                return name;
            }
            
            public static readonly LaunchType ICA = new LaunchType("Ica");
            public static readonly LaunchType RADE = new LaunchType("Rade");
        }

        /// <summary>
        /// Returns null for any error id not in ERROR_TYPE_MAP, so getAddress goes on to its later
        /// checks.
        /// </summary>
        private DesktopUnavailableException convertToDesktopException(
            TransactionStatusException tse)
        {
            DesktopUnavailableErrorType dut = 
                (DesktopUnavailableErrorType) ERROR_TYPE_MAP.get(tse.getErrorId());
            if (dut != null)
            {
                return new DesktopUnavailableException(dut, tse);
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// The ticket type requested for remote logon tickets.
        /// </summary>
        private const string TICKET_TYPE_CTX_LOGON = "CtxLogon";
        
        public const char DOMAIN_FIELD_TICKET_ID = '\\';
        
        /// <summary>
        /// These message keys are looked up in the mpssourceimpl_strings bundle. The ticketing
        /// message is given the farm name, and the disabled message is given the resource's
        /// IdAtSource.
        /// </summary>
        private const string MSGKEY_NO_TICKETING = "MPSLaunch.Launch.TicketingNotSupported";
        private const string MSGKEY_DISABLED_APP = "MPSLaunch.Launch.LaunchedDisabledApp";
        
        private MPSSourceImpl mpsSource;
        private Resource resource;
        
        /// <summary>
        /// Maps transaction error ids to desktop-unavailable types; the static constructor fills it
        /// and the shown code only reads it afterwards.
        /// </summary>
        private static readonly HashMap ERROR_TYPE_MAP = new HashMap();

        /// <summary>
        /// Fills the map with three entries before any instance can use convertToDesktopException.
        /// </summary>
        static MPSLaunchImpl()
        {
            ERROR_TYPE_MAP.put(TransactionStatusException.ErrorId_WorkstationInMaintenance, DesktopUnavailableErrorType.WORKSTATION_IN_MAINTENANCE);
            ERROR_TYPE_MAP.put(TransactionStatusException.ErrorId_NoAvailableWorkstation, DesktopUnavailableErrorType.NO_AVAILABLE_WORKSTATION);
            ERROR_TYPE_MAP.put(TransactionStatusException.ErrorId_ConnectionRefused, DesktopUnavailableErrorType.CONNECTION_REFUSED);
        }
    }
}
