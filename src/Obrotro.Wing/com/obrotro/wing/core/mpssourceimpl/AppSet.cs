/*
 * Bundles a vector of apps with the QueryStatus of the query that produced it. The constructor
 * rejects null for either, and only the constructor sets the fields, so both getters always return
 * non-null.
 */
using System;

namespace com.obrotro.wing.core.mpssourceimpl {

public class AppSet : System.Object {
    private java.util.Vector apps;
    private QueryStatus status;
    
    public AppSet(java.util.Vector apps, QueryStatus status) {
        this.apps = null;
        this.status = null;
        if (apps == null) {
            throw new java.lang.IllegalArgumentException("apps must be non-null");
        }
        // The cast to Object makes this a plain reference check that skips any == operator
        // QueryStatus may define.
        if ((System.Object)status == null) {
            throw new java.lang.IllegalArgumentException("status must be non-null");
        }
        this.apps = apps;	
        this.status = status;
    }
    
    /// <summary>
    /// Returns the stored vector itself, not a copy, so a caller's changes are seen by every holder
    /// of this AppSet.
    /// </summary>
    public virtual java.util.Vector getApps() {
        return apps;
    }
    
    public virtual QueryStatus getStatus() {
        return status;
    }
    
    public new virtual System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // end class AppSet

}
