/*
 * Builds a reconnect request from a reconnect-session message. The constructor picks an access
 * token (the override if given, else one converted from the message's credentials), has the
 * service verify it when a service is supplied, and binds it to each farm in a new request
 * context. It then sets the client name on that context's device and derives from the session type
 * whether active sessions are included. getReconnectableSessions later queries the provider with
 * the core context made in the constructor and wraps each found resource as a SessionInfo. The
 * include-active flag can change through the setter, so each lookup uses its value at call time.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using AccessTokenException = com.obrotro.wing.AccessTokenException;
using AccessTokenInvalidException = com.obrotro.wing.AccessTokenInvalidException;
using ResourceUnavailableException = com.obrotro.wing.ResourceUnavailableException;
using ReconnectRequest = com.obrotro.wing.pnagent.ReconnectRequest;
using RequestContext = com.obrotro.wing.pnagent.RequestContext;
using Context = com.obrotro.wing.core.Context;
using Provider = com.obrotro.wing.core.Provider;
using Query = com.obrotro.wing.core.Query;
using QueryResult = com.obrotro.wing.core.QueryResult;
using Resource = com.obrotro.wing.core.Resource;
using Source = com.obrotro.wing.core.Source;
using AccessToken = com.obrotro.authentication.tokens.AccessToken;
using RequestReconnectSessionData = com.obrotro.xml.NFuseProtocol.RequestReconnectSessionData;
using AccessPrefsImpl = com.obrotro.wing.facadesupport.AccessPrefsImpl;
using Support = com.obrotro.wing.facadesupport.Support;
using AccessTokenConverter = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter;
using SessionInfo = com.obrotro.wing.webpn.SessionInfo;
using Trace = com.obrotro.wi.util.Trace;
using FarmBinding = com.obrotro.wing.webpn.FarmBinding;

namespace com.obrotro.wing.pnagentimpl
{
    /// <summary> Concrete ReconnectRequest object.  
    /// 
    ///</summary>
    [JavaInterfaces("1;com/obrotro/wing/pnagent/ReconnectRequest;")]
    [JavaFlags(32)]
    public class ReconnectRequestImpl : ReconnectRequest
    {
        /// <summary>
        /// Holds the token's farm bindings and the device whose client name the constructor sets.
        /// </summary>
        private RequestContext requestContext;
        private bool includeActive;
        private Provider engine;
        /// <summary>
        /// Built once in the constructor from the request context's farms and device, then reused
        /// by every session lookup.
        /// </summary>
        private Context coreContext;
        
        /// <summary> Main constructor, takes a ReconnectSessionData object from the xmlclient
        /// lib and builds an AccessToken from it.
        /// Also takes a service impl because as of PNA 3.1 window refresh is
        /// an authenticated service, so we must verify the access token before
        /// allowing reconnect
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wing/AccessTokenInvalidException;")]
        [JavaFlags(0)]
        public ReconnectRequestImpl(PNAgentServiceImpl service, AccessToken overrideToken, RequestReconnectSessionData rrsd, Provider engine, Source[] farms, Map properties)
        {
            // service, overrideToken and properties may be null; the other three arguments may
            // not.
            if ((rrsd == null || engine == null || farms == null))
            {
                throw new java.lang.IllegalArgumentException("ReconnectRequestImpl cannot take null params");
            }
            this.engine = engine;
            AccessToken token;
            // An override token wins, so the message's credentials are not read when one is given.
            if (overrideToken != null)
            {
                token = overrideToken;
            }
            else
            {
                if (rrsd.Credentials != null)
                {
                    token = AccessTokenConverter.credentialsToAccessToken(rrsd.Credentials);
                }
                else
                {
                    // With neither an override nor credentials there is no token to verify or
                    // bind.
                    throw new java.lang.IllegalArgumentException("AccessToken must not be null");
                }
            }
            // Verification runs before any context is built, so an exception from it means no
            // request object is created.
            if (service != null)
            {
                // not null during unit tests
                service.verifyAccessToken(token);
            }
            
            requestContext = new RequestContextImpl(token, farms);
            
            // must save client name because getResources does not use rrsd
            string clientName = rrsd.ClientName;
            
            // getClientDevice returns the same device object passed to the core context below, so
            // the provider sees this name during lookups.
            requestContext.getClientDevice().setClientName(clientName);
            
            AccessPrefs prefs = new AccessPrefsImpl();
            // The session type from the message sets the initial include-active flag;
            // setIncludeActiveSessions may change it later.
            includeActive = Support.nfuseSessionTypeToIncludeActive(rrsd.SessionType);
            coreContext = new PNACoreContextImpl(requestContext.getActiveFarms(), requestContext.getClientDevice(), prefs);
        }
        
        // end reconnectRequestImpl constructor
        
        [JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
        public virtual SessionInfo[] getReconnectableSessions()
        {
            // The query reflects the flag's value now, not its value at construction.
            Query query = Support.buildReconnectableSessionsQuery(includeActive);
            
            Resource[] resources;

            try
            {
                QueryResult result = engine.findResources(query, coreContext);
                resources = result.getResources();
            }
            catch (SourceIOException sie)
            {
                // The failure is traced only when the "Launch" trace category is on.
                if (Trace.enabled("Launch"))
                    Trace.trace(this, "getReconnectableSessions - failed to find resources", sie);
                // The SourceIOException becomes the cause of a ResourceUnavailableException, so
                // callers handle one declared exception type.
                throw new ResourceUnavailableException("Failure looking for resources", null, sie);
            }

            // One SessionInfo per resource, in the provider's order; no resources gives an empty
            // array.
            SessionInfo[] array = new SessionInfo[resources.Length];
            for (int i = 0; i < resources.Length; i++)
                array[i] = (SessionInfo)(object)Support.makeInfoObject(resources[i]);
            return array;
        }
        
        // end getReconnectableSessions
        
        public virtual bool getIncludeActiveSessions()
        {
            return includeActive;
        }
        
        // end getIncludeActiveSessions
        
        public virtual void  setIncludeActiveSessions(bool value)
        {
            this.includeActive = value;
        }
        
        // end setIncludeActiveSessions
        
        /// <summary> Get a reference to this class's request context.
        /// Used by unit tests for this package.
        ///</summary>
        public virtual RequestContext getContext()
        {
            return requestContext;
        }
        
        /// <summary>
        /// MemberwiseClone gives a shallow copy, so the clone shares requestContext, engine and
        /// coreContext with this object.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public new virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
