/*
 * Caches App details under a two-part key of application name and serial number. The cache is a
 * HashMap inside MapCache, wrapped by Caches.synchronizedCache. Lookups accept any name, but
 * stores reject a null or empty name and null details.
 */
using System;

namespace com.obrotro.wing.core.mpssourceimpl {

public class AppDetailsCache : System.Object {
    private com.obrotro.wing.util.Cache cache;
    public AppDetailsCache() {	
        cache = null;	
        cache = com.obrotro.wing.util.Caches.synchronizedCache(new com.obrotro.wing.util.MapCache(new java.util.HashMap()));
    }
    
    public virtual com.obrotro.wing.core.xmlclient.types.App getAppDetails(System.String appName, System.Int32 serialNum) {	
        // The serial number is boxed into java.lang.Integer the same way putAppDetails does it, so
        // both methods build the same key. The cast to App throws if some other kind of value sits
        // under that key.
        return (com.obrotro.wing.core.xmlclient.types.App)(cache.get(appName, new java.lang.Integer(serialNum)));
    }
    
    public virtual void putAppDetails(System.String appName, System.Int32 serialNum, com.obrotro.wing.core.xmlclient.types.App details) {	
        // Empty names are rejected here but not in getAppDetails, which simply finds no entry for
        // them.
        if (appName == null || appName.Length == 0) {
            throw new java.lang.IllegalArgumentException("App name must be non-null && non-empty");
        }
        if (details == null) {
            throw new java.lang.IllegalArgumentException("Details must be non-null");
        }
        cache.put(appName, new java.lang.Integer(serialNum), details);
    }
    
    public new virtual System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // end class AppDetailsCache

}
