using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using Component = com.obrotro.wing.Component;
using UserEnvironmentAdaptor = com.obrotro.wing.UserEnvironmentAdaptor;
using com.obrotro.wi.util;

namespace com.obrotro.wing.pnagentimpl
{
    /// <summary> This class is the UserEnvironmentAdaptor for the WebPN Agent package.
    /// 
    /// Since the webpn agent will only have the methods required to
    /// make the adaptor layer _not_ crash.
    /// The getSessionCache method is however required to work in
    /// order to be able to use a component instance as a key in the session cache. 
    /// 
    ///</summary>
    [JavaFlags(32)]
    [JavaInterfaces("1;com/obrotro/wing/UserEnvironmentAdaptor;")]
    public class PNAUserEnvironmentAdaptor : UserEnvironmentAdaptor
    {
        private const string DESCRIPTION = "Program Neighborhood Agent User Environment Adaptor";
        /// <summary>
        /// One map for the lifetime of the adaptor, handed out by reference; callers add and remove
        /// entries directly, and destroy leaves it untouched.
        /// </summary>
        private Map sessionCache;
        
        
        /// <summary> Creates the adaptor with an empty session cache. </summary>
        [JavaFlags(0)]
        public PNAUserEnvironmentAdaptor()
        {
            // Initial capacity 5 is only a sizing hint; the HashMap grows past it as entries are
            // added.
            this.sessionCache = new HashMap(5);
        }
        
        public virtual Map getSessionCache()
        {
            return sessionCache;
        }
        
        /// <summary>
        /// Throws on every call instead of returning an empty map, so a caller reaching for session
        /// state fails at once.
        /// </summary>
        public virtual Map getSessionState()
        {
            throw new java.lang.UnsupportedOperationException("PNAUserEnvironmentAdaptor cache not supported");
        }
        
        public virtual Map getClientSessionState()
        {
            throw new java.lang.UnsupportedOperationException("PNAUserEnvironmentAdaptor cache not supported");
        }
        
        public virtual Map getUserState()
        {
            throw new java.lang.UnsupportedOperationException("PNAUserEnvironmentAdaptor cache not supported");
        }
        
        public virtual Map getDeviceState()
        {
            throw new java.lang.UnsupportedOperationException("PNAUserEnvironmentAdaptor cache not supported");
            
        }
        
        /// <summary>
        /// Nothing is ever committed, which is why isCommitted always returns false.
        /// </summary>
        public virtual void  commitState()
        {
            throw new java.lang.UnsupportedOperationException("PNAUserEnvironmentAdaptor commitState not supported");
        }
        
        public virtual bool isCommitted()
        {
            return false;
        }
        
        public virtual void  destroy()
        {
        }
        
        public virtual string getComponentDescription()
        {
            return DESCRIPTION;
        }
        
        public virtual int getComponentVersionMajor()
        {
            return 3;
        }
        
        public virtual int getComponentVersionMinor()
        {
            return 1;
        }
        
        public virtual long getComponentRevision()
        {
            return 0;
        }
        
        public virtual string getComponentVendor()
        {
            return "Obrotro Systems Inc.";
        }

        /// <summary>
        /// Throws a plain RuntimeException, not UnsupportedOperationException, so a catch aimed at
        /// the other accessors will not cover this call.
        /// </summary>
        public virtual Component[] getChildComponents()
        {
            throw new java.lang.RuntimeException("PNAUserEnvironmentAdaptor not implemented");
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone()
        {
            // Called first so the Java clone rules are applied and CloneNotSupportedException can
            // be raised before the shallow copy.
            ObjectImpl.clone(this);
            // Shallow copy: a clone shares this instance's sessionCache map.
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
