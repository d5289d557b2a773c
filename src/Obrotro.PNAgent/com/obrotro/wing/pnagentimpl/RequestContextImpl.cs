using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using RequestContext = com.obrotro.wing.pnagent.RequestContext;
using AccessToken = com.obrotro.authentication.tokens.AccessToken;
using Source = com.obrotro.wing.core.Source;
using AccessPrefsImpl = com.obrotro.wing.facadesupport.AccessPrefsImpl;
using DeviceInfoImpl = com.obrotro.wing.facadesupport.DeviceInfoImpl;
using FarmBinding = com.obrotro.wing.webpn.FarmBinding;

namespace com.obrotro.wing.pnagentimpl
{
    /// <summary> Concrete implementation of PNAgent request context object.
    ///
    ///</summary>
    [JavaInterfaces("1;com/obrotro/wing/pnagent/RequestContext;")]
    [JavaFlags(32)]
    public class RequestContextImpl : RequestContext
    {
        private Set activeFarms;
        private DeviceInfo deviceInfo;
        private AccessPrefs accessPrefs;
        
        /// <summary> Main ctor for user requests</summary>
        [JavaFlags(0)]
        public RequestContextImpl(AccessToken token, Source[] farms)
        {
            // The hashCode for FarmBinding and the equals method
            // ignore the token value. Multiple bindings to the same farm are allowed.
            // I have no idea if we need multiple bindings, keep it just in case.
            activeFarms = new HashSet(10);
            deviceInfo = new DeviceInfoImpl();
            accessPrefs = new AccessPrefsImpl();
            // Null entries are skipped, not rejected; a null farms array throws before any binding
            // is added.
            for (int i = 0; i < farms.Length; i++)
            {
                if (farms[i] != null)
                {
                    // Every binding carries the same token, taken from the request that built this
                    // context.
                    activeFarms.add(new FarmBinding(farms[i].getName(), token));
                }
            }
        }
        
        // end main ctor
        
        /// <summary> Get a java.util.Set of FarmBindings that represents
        /// all the farms the user can request resources from.
        ///</summary>
        public virtual Set getActiveFarms()
        {
            // The live set is returned, not a copy, so callers that change it change this context
            // and anything sharing it.
            return activeFarms;
        }
        
        /// <summary> Get a reference to the DeviceInfo object</summary>
        public virtual DeviceInfo getClientDevice()
        {
            return deviceInfo;
        }
        
        /// <summary> Get a reference this request's access preferences</summary>
        public virtual AccessPrefs getAccessPrefs()
        {
            return accessPrefs;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public new virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            // Shallow copy: a clone shares the same farm set, device info and preferences objects.
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
