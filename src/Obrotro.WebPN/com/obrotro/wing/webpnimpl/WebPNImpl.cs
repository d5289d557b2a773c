/*
 * Implements WebPN over one Provider engine and a set of MPS farms, wrapping each Source in an
 * MPSFarmImpl. Token checks and password changes go to the farms in array order.
 * checkAccessTokenWithExpiry merges the per-farm answers according to the multi-farm
 * authentication mode, and changePassword stops at the first farm that supports the change.
 * Resource lookups run the query on the engine, turn SourceIOException into
 * ResourceUnavailableException, and pass results through the global filters added by
 * addGlobalFilter. A resource must pass every filter to be kept. setMultiFarmAuthMode may change
 * the mode after construction; until then it is ALL.
 */
using com.obrotro.authentication.tokens;
using com.obrotro.wi.util;
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.facadesupport;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.obrotro.wing.webpnimpl {
    
    [JavaInterfaces("1;com/obrotro/wing/webpn/WebPN;")]
    [JavaFlags(32)]
    public class WebPNImpl : WebPN
    {
        [JavaFlags(0)]
        public StaticEnvironmentAdaptor env;
        private Provider engine;
        private MPSFarmImpl[] farms;
        private List globalFilters;
        /// <summary>
        /// Decides how failing farm answers are treated in checkAccessTokenWithExpiry; a null value
        /// is handled like ALL there.
        /// </summary>
        private MultiFarmAuthMode multiFarmAuthMode;
        /// <summary>
        /// Index into farms of the farm that PRIMARY mode relies on; it starts at 0, the first
        /// Source passed to the constructor.
        /// </summary>
        private int PrimaryFarm;
        /// <summary>
        /// Evaluated once when the class is initialized, and the trace calls below test this fixed
        /// value.
        /// </summary>
        private static readonly bool LAUNCH_TRACING_ENABLED = Trace.enabled("Launch");
        
        public WebPNImpl(StaticEnvironmentAdaptor env, Provider engine, Source[] farms, Map properties) {
            this.env = null;
            this.engine = null;
            this.farms = null;
            globalFilters = null;
            multiFarmAuthMode = MultiFarmAuthMode.ALL;
            PrimaryFarm = 0;
            if (null == env) {
                throw new IllegalArgumentException("The environment must be non-null");
            }
            if (null == engine) {
                throw new IllegalArgumentException("Engine must be non-null");
            }
            // properties is only checked for null; this class does not keep it.
            if (null == properties) {
                throw new IllegalArgumentException("properties must be non-null");
            }
            globalFilters = new ArrayList(2);
            this.env = env;
            this.engine = engine;
            // With no sources the object is still usable with an empty farm array, and every farm
            // loop below then does nothing.
            if (null == farms || farms.Length == 0) {
                this.farms = new MPSFarmImpl[0];
                return;
            }
            this.farms = new MPSFarmImpl[farms.Length];
            for (var i = 0; i < farms.Length; i++) {
                this.farms[i] = new MPSFarmImpl(farms[i]);
            }
        } //WebPNImpl
        
        /// <summary>
        /// Returns the field array itself, not a copy.
        /// </summary>
        public virtual MPSFarm[] getMPSFarms() {
            return farms;
        } //getMPSFarms
        
        /// <summary>
        /// Linear search by name: the first farm whose name matches is returned, and null means no
        /// farm matched.
        /// </summary>
        public virtual MPSFarm getMPSFarm(string name) {
            for (var i = 0; i < farms.Length; i++) {
                if (StringImpl.equals(farms[i].getName(), name)) {
                    return farms[i];
                }
            }
            return null;
        } //getMPSFarm
        
        /// <summary>
        /// Asks every farm in array order and merges the answers. A failing answer is returned at
        /// once in ALL or null mode, and in PRIMARY mode when it comes from PrimaryFarm; otherwise
        /// it is kept only as a candidate. A SourceIOException from one farm is recorded and the
        /// loop goes on, so one unreachable farm does not stop the others.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
        public virtual AccessTokenValidity checkAccessTokenWithExpiry(AccessToken token) {
            AccessTokenValidity v = null;
            SourceIOException ex = null;
            for (var i = 0; i < farms.Length; i++) {
                AccessTokenValidity tv;
                SourceIOException newEx;
                try {
                    tv = farms[i].checkAccessTokenWithExpiry(token);
                    if (!tv.getValidationResult().isSuccess()) {
                        // In ANY mode a failure never returns early, and in PRIMARY mode failures
                        // from the other farms are carried on like any other result.
                        if (null == multiFarmAuthMode
                            || MultiFarmAuthMode.ALL == multiFarmAuthMode
                            || MultiFarmAuthMode.PRIMARY == multiFarmAuthMode && i == PrimaryFarm) {
                            return tv;
                        }
                    }
                    // The first answer always becomes v. After that, v is replaced only in ANY
                    // mode, when the kept answer failed and this farm reports plain SUCCESS.
                    // Example in ANY mode: farm 0 fails and farm 1 returns SUCCESS, so v becomes
                    // farm 1's result.
                    if (null == v
                        || !v.getValidationResult().isSuccess()
                              && MultiFarmAuthMode.ANY == multiFarmAuthMode
                              && AccessTokenValidationResult.SUCCESS == tv.getValidationResult()) {
                        v = tv;
                    } else if (AccessTokenValidationResult.SUCCESS_IN_EXPIRY_PERIOD == tv.getValidationResult()) {
                        if (v.isPasswordWarningRequired()) {
                            v.setDaysUntilPasswordExpiry(Math.min(tv.getDaysUntilPasswordExpiry(),
                                v.getDaysUntilPasswordExpiry()));
                        } else {
                            v = tv;
                        }
                    }
                }
                catch (SourceIOException sioe) {
                    newEx = sioe;
                    if (null == ex) {
                        ex = newEx;
                    }
                }
            }
            // v stays null only when no farm answered, either because the farm array is empty or
            // because every farm threw. The first farm exception, if any, becomes the cause.
            if (null == v) {
                throw new SourceIOException("No farms returned a result", ex);
            }
            return v;
        } //checkAccessTokenWithExpiry
        
        /// <summary>
        /// The farms' XML services tell nothing of a user beyond whether the token is good, so
        /// nothing is added to the token; a token no farm answers for leaves the user unknown.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
        public virtual void fillInUserIdentityInfo(SIDBasedToken token) {
            try {
                checkAccessTokenWithExpiry((AccessToken)token);
            }
            catch (SourceIOException sioe) {
                throw new SourceUnavailableException("No farm answers for the user", sioe);
            }
        } //fillInUserIdentityInfo
        
        [JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
        public virtual AccessTokenValidity checkAccessTokenWithAccountInfo(SIDBasedToken token) {
            // Gives exactly the answer of checkAccessTokenWithExpiry; no account details are
            // added.
            return checkAccessTokenWithExpiry((AccessToken)token);
        } //checkAccessTokenWithAccountInfo
        
        [JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
        public virtual ChangePasswordResult changePassword(AccessToken token, string oldPassword, string newPassword) {
            var result = ChangePasswordResult.NOT_SUPPORTED;
            // The loop body is empty: the update clause calls farms[i] and then advances i, and
            // the condition stops at the first result other than NOT_SUPPORTED. With no farms, or
            // no farm that supports the change, NOT_SUPPORTED is returned; a farm exception ends
            // the loop and propagates.
            for (var i = 0; i < farms.Length && ChangePasswordResult.NOT_SUPPORTED == result; result =
                farms[i].changePassword(token, oldPassword, newPassword), i++) {
            }
            return result;
        } //changePassword
        
        public virtual void addGlobalFilter(Filter filter) {
            if (null == filter) {
                throw new IllegalArgumentException("Filters must be non-null");
            }
            // Filters run in the order they were added, and meetsFilter stops at the first one
            // that rejects.
            globalFilters.add(filter);
        } //addGlobalFilter
        
        public virtual Component getEngine() {
            return engine;
        } //getEngine
        
        [JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
        [JavaFlags(0)]
        public virtual QueryResult findResources(Query query, Context env, UserContextImpl userContext) {
            QueryResult queryResult = null;
            try {
                queryResult = engine.findResources(query, env);
            }
            catch (SourceIOException sioe) {
                var ex = sioe;
                if (LAUNCH_TRACING_ENABLED) {
                    Trace.trace(this, "findResources - failed to find resources", ex);
                }
                throw new ResourceUnavailableException("Failure looking for resources", null, ex);
            }
            // The status of the engine result survives filtering; only its resource list can
            // shrink.
            return this.filterResources(queryResult, userContext);
        } //findResources
        
        [JavaFlags(0)]
        [JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
        public virtual ResourceInfoSet findResourceInfos(Query query, Context env, UserContextImpl userContext) {
            QueryResult queryResult = null;
            try {
                queryResult = engine.findResources(query, env);
            }
            catch (SourceIOException sioe) {
                var ex = sioe;
                if (LAUNCH_TRACING_ENABLED) {
                    Trace.trace(this, "findResourceInfos - failed to find resource infos", ex);
                }
                throw new ResourceUnavailableException("Failure looking for resources", null, ex);
            }
            // All resources are turned into info objects before filtering, unlike
            // findAResourceInfo, which stops at the first match.
            var info = Support.makeInfoObjects(queryResult.getResources());
            info = this.filterResourceInfos(info, userContext);
            return new GenericResourceInfoSet(info, Support.queryStatusToSearchStatus(queryResult.getStatus()));
        } //findResourceInfos
        
        [JavaFlags(0)]
        [JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
        public virtual ResourceInfoSet findAResourceInfo(Query query, Context env, UserContextImpl userContext) {
            QueryResult queryResult = null;
            // Timing marks around the search; the final Done mark is reached only when no resource
            // passes the filters.
            PerfTimer.record("WebPN.findAResourceInfo");
            try {
                queryResult = engine.findResources(query, env);
            }
            catch (SourceIOException sioe) {
                var ex = sioe;
                if (LAUNCH_TRACING_ENABLED) {
                    Trace.trace(this, "findAResourceInfo - failed to find a resource info", ex);
                }
                throw new ResourceUnavailableException("Failure looking for a resource", null, ex);
            }
            PerfTimer.record("WebPN.findAResourceInfo(Search done)");
            var resources = queryResult.getResources();
            var status = Support.queryStatusToSearchStatus(queryResult.getStatus());
            // Info objects are made one at a time, and the first one that passes every filter is
            // returned alone with the search status, so later resources are not converted.
            for (var i = 0; i < resources.Length; i++) {
                var info = Support.makeInfoObject(resources[i]);
                if (!this.meetsFilter(info, userContext)) {
                    continue;
                }
                var res = new ResourceInfo[1];
                res[0] = info;
                return new GenericResourceInfoSet(res, status);
            }
            PerfTimer.record("WebPN.findAResourceInfo(Done)");
            // When no resource passes, the result is an empty set that still carries the search
            // status.
            return new GenericResourceInfoSet(new ResourceInfo[0], status);
        } //findAResourceInfo
        
        [JavaFlags(0)]
        public virtual StaticEnvironmentAdaptor getStaticEnvironment() {
            return env;
        } //getStaticEnvironment
        
        private bool meetsFilter(ResourceInfo resInfo, UserContextImpl userContext) {
            var passes = true;
            // With no filters the loop never runs and every resource passes.
            var enumeration = globalFilters.iterator();
            while (passes && enumeration.hasNext()) {
                var filter = (Filter)enumeration.next();
                passes = filter.doFilter(resInfo, userContext);
            }
            return passes;
        } //meetsFilter
        
        private ResourceInfo[] filterResourceInfos(ResourceInfo[] resInfo, UserContextImpl userContext) {
            ResourceInfo[] array = null;
            // Without filters the input array itself is returned; with filters a new array holds
            // the kept items in their original order.
            if (globalFilters.size() > 0) {
                var arrayList = new ArrayList(resInfo.Length);
                for (var i = 0; i < resInfo.Length; i++) {
                    if (this.meetsFilter(resInfo[i], userContext)) {
                        arrayList.add(resInfo[i]);
                    }
                }
                array = (ResourceInfo[])arrayList.toArray(new ResourceInfo[0]);
            } else {
                array = resInfo;
            }
            return array;
        } //filterResourceInfos
        
        private QueryResult filterResources(QueryResult toFilter, UserContextImpl userContext) {
            QueryResult queryResult = null;
            if (globalFilters.size() > 0) {
                var resources = toFilter.getResources();
                var arrayList = new ArrayList(resources.Length);
                for (var i = 0; i < resources.Length; i++) {
                    // Each Resource is converted to an info object only to test the filters. The
                    // kept entries are the original Resource objects, and the original status goes
                    // into the new QueryResult.
                    if (this.meetsFilter(Support.makeInfoObject(resources[i]), userContext)) {
                        arrayList.add(resources[i]);
                    }
                }
                queryResult = new QueryResult((Resource[])arrayList.toArray(new Resource[0]), toFilter.getStatus());
            } else {
                queryResult = toFilter;
            }
            return queryResult;
        } //filterResources
        
        /// <summary>
        /// Applies to later checkAccessTokenWithExpiry calls; null is accepted and behaves like ALL
        /// there.
        /// </summary>
        public virtual void setMultiFarmAuthMode(MultiFarmAuthMode authMode) {
            multiFarmAuthMode = authMode;
        } //setMultiFarmAuthMode
        
        public virtual MultiFarmAuthMode getMultiFarmAuthMode() {
            return multiFarmAuthMode;
        } //getMultiFarmAuthMode
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //WebPNImpl.MemberwiseClone
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        } //ToString
    } //WebPNImpl
}
