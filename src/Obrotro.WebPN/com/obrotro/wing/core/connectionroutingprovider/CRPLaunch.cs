/*
 * Wraps an existing launch behavior so that remote launches are steered by a connection routing
 * policy chosen per client address. launch evaluates the policy and acts on the kind of route it
 * returns. A simple route sets a flag before delegating, and a translation map rewrites the
 * returned server and CGP addresses. An SG route also moves the client onto a gateway and swaps
 * the server address for an STA ticket. Non-remote launches and any other route, including none,
 * go straight to the wrapped behavior, which every helper also calls.
 */
namespace com.obrotro.wing.core.connectionroutingprovider{
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
[JavaInterfaces("1;com/obrotro/wing/core/mpssource/MPSLaunch;")]
    public class CRPLaunch : MPSLaunch {
        private const string LOCALHOST = "localhost";
        private const int DEFAULT_ICA_PORT = 1494;      //default ICA port for Xenapp
        private const int DEFAULT_CGP_PORT = 2598;      //default CGP port for Xenapp
        
        /// <summary>
        /// Wrapped launch behavior that every path ends up calling; the helpers cast its result to
        /// AppLaunchInfo, so for routed launches it must return that type.
        /// </summary>
        private MPSLaunch mpslaunch;
        private ConnectionRoutingPolicy policy;
        private GlobalConfiguration globalConf;
        private STAClient staclient;
        
        public CRPLaunch(MPSLaunch m, ConnectionRoutingPolicy p, GlobalConfiguration g, STAClient s) {
            if (m == null ||
                p == null ||
                g == null ||
                s == null)
            {
                throw new java.lang.IllegalArgumentException("CRPLaunch: constructor cannot have null argument");
            }
            mpslaunch = m;
            policy = p;
            globalConf = g;
            staclient = s;
        }
        
        /// <summary>
        /// Only the remote access method is routed. The client address lookup follows the global
        /// setting on trusting client-supplied addresses, and a missing address reaches the policy
        /// as null.
        /// </summary>
        [JavaThrownExceptions("3;com/obrotro/wing/SourceIOException;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;")]
        public virtual CommonAppLaunchInfo launch(HashMap @params, Context env, AppLaunchParams appLaunchParams)  {
            if (env == null) {
                throw new java.lang.IllegalArgumentException("CRPLaunch: attempting to launch with null user context");
            }
            
            ClientType ctype = appLaunchParams.getLaunchClientType();
            if (ctype.getAppAccessMethod() == AppAccessMethod.REMOTE) {
                Address clientaddr = env.getClientDeviceInfo().getAddress(globalConf.getTrustClientSuppliedAddresses());
                ConnectionRoute route = policy.evaluate((clientaddr == null) ? null : clientaddr.ToString());
                
                // Type tests are false for a null route, so a policy that returns nothing falls
                // through to the unmodified launch.
                if (route is SimpleConnectionRoute) {
                    return launchSimpleRoute((SimpleConnectionRoute)route, @params, env, appLaunchParams);
                
                } else if (route is AddressTranslationMap) {
                    return launchTranslatedRoute((AddressTranslationMap)route, @params, env, appLaunchParams);
                
                } else if(route is SGConnectionRoute) {
                    return launchSGRoute((SGConnectionRoute)route, @params, env, appLaunchParams);
                
                } else {
                    return mpslaunch.launch(@params, env, appLaunchParams);
                }      
            }
            else {
                return mpslaunch.launch(@params, env, appLaunchParams);
            }
            
        }
        
        /// <summary>
        /// Adds a "UseAlternate" Boolean to the caller's params map, true when the route asks for
        /// the alternate address, then launches; the map is changed in place and keeps the entry
        /// after the call.
        /// </summary>
        [JavaThrownExceptions("3;com/obrotro/wing/SourceIOException;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;")]
        private AppLaunchInfo launchSimpleRoute(SimpleConnectionRoute route, HashMap @params, Context env, AppLaunchParams appLaunchParams)  {
            if (@params == null) {
                throw new java.lang.IllegalArgumentException("CRPLaunch: Null launch parameters are not allowed.");
            }

            if(route.getUseAlternateAddress()) {
                @params.put("UseAlternate", new java.lang.Boolean(true));
            } else {
                @params.put("UseAlternate", new java.lang.Boolean(false));
            }
            
            return (AppLaunchInfo) mpslaunch.launch(@params, env, appLaunchParams);
        }
        
        [JavaThrownExceptions("3;com/obrotro/wing/SourceIOException;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;")]
        private AppLaunchInfo launchTranslatedRoute(AddressTranslationMap atmap, HashMap @params, Context env, AppLaunchParams appLaunchParams)  {
            if (atmap == null) {
                throw new java.lang.IllegalArgumentException("CRPLaunch: cannot have null translation map");
            }
            
            AppLaunchInfo info = (AppLaunchInfo) mpslaunch.launch(@params, env, appLaunchParams);
            
            // The untranslated server address is kept because a CGP address with an unspecified
            // host borrows its host below.
            ServiceAddress iclads = (ServiceAddress) info.getServerAddress();
            ServiceAddress translatedICAEndpoint = atmap.evaluate(iclads, DEFAULT_ICA_PORT);
            info.setServerAddress(translatedICAEndpoint);            
            if (info.getCGPEnabled() && info.getCGPAddress() != null) {
                ServiceAddress cgpEndpoint = info.getCGPAddress();
                if (Strings.equals(cgpEndpoint.getHost(), ServiceAddress.HOST_UNSPECIFIED)) {
                    cgpEndpoint = new ServiceAddress(iclads.getHost(), cgpEndpoint.getPort());
                }
                ServiceAddress translatedCGPEndpoint = atmap.evaluate(cgpEndpoint, DEFAULT_CGP_PORT);
                // When both translate to the same host, the CGP address is rebuilt from its port
                // alone, so only the server address carries the host; e.g. translated server
                // "gw:1494" and CGP "gw:2598" leave the CGP address as port 2598 only.
                if (translatedCGPEndpoint.getHost().Equals(translatedICAEndpoint.getHost())) {
                    translatedCGPEndpoint = new ServiceAddress(translatedCGPEndpoint.getPort());
                }
                info.setCGPAddress(translatedCGPEndpoint);
            }
            
            return info;
        }
        
        /// <summary>
        /// The internal route decides how the server address is obtained, while the outer route
        /// supplies gateway, ticket authorities and session reliability. When CGP is in play, its
        /// real endpoint and a localhost endpoint on the server's port are held back for the
        /// ticket, and the CGP address is cleared from the launch info.
        /// </summary>
        [JavaThrownExceptions("3;com/obrotro/wing/SourceIOException;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;")]
        private AppLaunchInfo launchSGRoute(SGConnectionRoute route, HashMap @params, Context env, AppLaunchParams appLaunchParams)  {
            if (route == null) {
                throw new java.lang.IllegalArgumentException("CRPLaunch cannot have null SG route");
            }
            
            ConnectionRoute internalRoute = route.getInternalRoute();
            
            AppLaunchInfo info;
            ServiceAddress iclads;
            
            ServiceAddress sgFakeCGPEndpoint = null;
            ServiceAddress sgFakeICAEndpoint = null;
            
            if (internalRoute is SimpleConnectionRoute) {
                
                // Going through launchSimpleRoute means the UseAlternate flag is set on params
                // here too.
                info = launchSimpleRoute((SimpleConnectionRoute)internalRoute, @params, env, appLaunchParams);
                iclads = (ServiceAddress) info.getServerAddress();
                if (info.getCGPEnabled() && info.getCGPAddress() != null) {
                    sgFakeCGPEndpoint = new ServiceAddress(iclads.getHost(), info.getCGPAddress().getPort());
                    sgFakeICAEndpoint = new ServiceAddress(LOCALHOST, iclads.getPort());
                    info.setCGPAddress(null);
                }
            
            } else if (internalRoute is AddressTranslationMap) {
            
                AddressTranslationMap atmap = (AddressTranslationMap)internalRoute;
                
                info = (AppLaunchInfo) mpslaunch.launch(@params, env, appLaunchParams);
                ServiceAddress actualICAEndpoint = (ServiceAddress) info.getServerAddress();
                // iclads becomes the translated server address, while the localhost endpoint below
                // keeps the untranslated port.
                iclads = atmap.evaluate(actualICAEndpoint, DEFAULT_ICA_PORT);
                info.setServerAddress(iclads); 
                if (info.getCGPEnabled() && info.getCGPAddress() != null) {
                    ServiceAddress cgpEndpoint = info.getCGPAddress();
                    if (Strings.equals(cgpEndpoint.getHost(), ServiceAddress.HOST_UNSPECIFIED)) {
                        cgpEndpoint = new ServiceAddress(actualICAEndpoint.getHost(), cgpEndpoint.getPort());
                    }
                    sgFakeCGPEndpoint = atmap.evaluate(cgpEndpoint, DEFAULT_CGP_PORT);
                    sgFakeICAEndpoint = new ServiceAddress(LOCALHOST, actualICAEndpoint.getPort());
                    info.setCGPAddress(null);
                }
            
            } else {
                info = (AppLaunchInfo) mpslaunch.launch(@params, env, appLaunchParams);
                iclads = (ServiceAddress)info.getServerAddress();
                
                if (info.getCGPEnabled() && info.getCGPAddress() != null) {
                    sgFakeCGPEndpoint = new ServiceAddress(iclads.getHost(), info.getCGPAddress().getPort());
                    sgFakeICAEndpoint = new ServiceAddress(LOCALHOST, iclads.getPort());
                    info.setCGPAddress(null);
                }
            }
                     
            // The earlier SSL address is passed to the ticket only if SSL was already enabled,
            // since it is overwritten with the gateway next.
            ServiceAddress orignalSSLEndPoint = null;     
            if(info.getSSLEnabled()) {
                orignalSSLEndPoint = info.getSSLAddress();
            }
            info.setSSLEnabled(true);
            info.setSSLAddress(new ServiceAddress(route.getGatewayAddress(), route.getGatewayPort()));
            info.setSSLConnectionMode(globalConf.getRequestClientSSLMode());
                
            // Without session reliability CGP is switched off entirely, not just stripped of its
            // address; the same flag goes into the ticket request.
            if(!route.getUseSessionReliability()) {
                info.setCGPEnabled(false);
                info.setCGPAddress(null);
            }
                
            // Both held-back endpoints are null whenever the launch had no CGP address.
            ServiceAddressTicket ticket = staclient.getTicket(route.getTicketAuthorities(), iclads, sgFakeCGPEndpoint, sgFakeICAEndpoint, orignalSSLEndPoint, info.getAccessToken(), info.getInternalName(), route.getUseSessionReliability());
            // The client receives the ticket in place of a real server address.
            info.setServerAddress(ticket);
            
            return info;
        }
        
        /// <summary>
        /// Replaces the client used by later SG-route launches; the other routes never use it.
        /// </summary>
        public virtual void  setSTAClient(STAClient stac) {
            staclient = stac;
        }
    }
}
