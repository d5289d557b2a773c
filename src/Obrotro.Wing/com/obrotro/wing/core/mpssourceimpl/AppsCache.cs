/*
 * Caches app vectors under a two-part key of access token and validity tag, so a lookup matches
 * only what putApps stored with both parts. The map is a WeakHashMap rather than the HashMap used
 * for app details, wrapped by Caches.synchronizedCache.
 */
using System;

namespace com.obrotro.wing.core.mpssourceimpl {

public class AppsCache : System.Object {
    private com.obrotro.wing.util.Cache cache;
    public AppsCache() {	
        cache = null;	
        cache = com.obrotro.wing.util.Caches.synchronizedCache(new com.obrotro.wing.util.MapCache(new java.util.WeakHashMap()));
    }
    
    public virtual java.util.Vector getApps(com.obrotro.authentication.tokens.AccessToken accessToken, System.Object validityTag) {
        return (java.util.Vector)(cache.get(accessToken, validityTag));
    }
    
    public virtual void putApps(com.obrotro.authentication.tokens.AccessToken accessToken, System.Object validityTag, java.util.Vector appSet) {	
        // Unlike AppDetailsCache, no argument is checked here, so nulls go straight to the cache.
        cache.put(accessToken, validityTag, appSet);
    }
    
    public new virtual System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // end class AppsCache

}
