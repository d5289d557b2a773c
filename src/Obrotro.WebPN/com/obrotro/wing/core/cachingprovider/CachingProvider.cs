/*
 * Memoizes query results from a wrapped Provider in a per-instance map kept inside the Context's
 * cache for the configured CacheType. findResources finds that map through getQueryCache. On a
 * miss it asks the wrapped provider and stores any non-null result. It then returns a new
 * QueryResult whose resources are each wrapped in a ResourceShield. Each instance takes a distinct
 * cache key from a static counter at construction and again when setSource replaces the provider,
 * so instances sharing a Context never read each other's entries.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;

namespace com.obrotro.wing.core.cachingprovider 
{
/** This class is a decorator around the Provider interface;
 *  It takes a query, and looks it up in its cache.  If there
 *  is a match, the result is returned.  If there is no
 *  match, the contained Provider object is asked to run
 *  the query, and store it in the cache.
 */
public class CachingProvider : Transformer
{
    private const string DESCRIPTION = "Caching Transformer";
    
    private Provider provider;
    private CacheType cacheType;
    private string cacheId;
    private static int instance;
    
    private const string cacheIdPrefix = "CACHING_PROVIDER_INSTANCE: ";
    
    
    /**
	 *  Constructor.
	 *
	 *  @param provider   the Provider object that actually performs the
	 *          query when the cache doesn't have the result.
	 *
	 *  @param cacheType    the initial location of the cache, in the query context. */
    public CachingProvider(Provider provider, CacheType cacheType)
    {
        /* verify parameters */
        if (provider == null)
            throw new java.lang.IllegalArgumentException("CachingProvider ctor: provider cannot be null");
        
        if (cacheType == null)
            throw new java.lang.IllegalArgumentException("CachingProvider ctor: cacheType cannot be null");
        
        this.provider = provider;
        this.cacheType = cacheType;
        
        // The id names this instance's entry in the Context cache root; for example, the first
        // instance created gets "CACHING_PROVIDER_INSTANCE: 0".
        cacheId = cacheIdPrefix + getNextInstance();
    }
    
    public virtual QueryResult findResources(Query query, Context env)
    {
        java.util.Map mapOfOneMap = getQueryCache(env);
        // The lookup uses the map's key equality, so a hit needs a Query that compares equal to
        // the stored one.
        QueryResult queryResult = (QueryResult) mapOfOneMap.get(query);
        com.obrotro.wing.util.PerfTimer.record("CacheProvider.findResources(Queried cache)");
        
        if (queryResult == null)
        {
            queryResult = provider.findResources(query, env);
            com.obrotro.wing.util.PerfTimer.record("CacheProvider.findResources(CACHE MISS - Search done)");
            // A null result from the wrapped provider is returned as is and not stored, so the
            // next call with the same query asks the provider again.
            if (queryResult == null)
                return null;
            
            // The key is a new Query built from the caller's argument, not the caller's object
            // itself.
            mapOfOneMap.put(new Query(query), queryResult);
            com.obrotro.wing.util.PerfTimer.record("CacheProvider.findResources(Cache updated)");
        }
        
        // Hits and misses both end here: callers never get the cached QueryResult itself, only a
        // new array of wrapped resources plus the cached status.
        Resource[] resources = new Resource[queryResult.getResources().Length];
        for (int count = 0; count < queryResult.getResources().Length; ++count)
        {
            resources[count] = new ResourceShield(queryResult.getResources()[count]);
        }
        com.obrotro.wing.util.PerfTimer.record("CacheProvider.findResources(Done)");
        return new QueryResult(resources, queryResult.getStatus());
    }
    
    private java.util.Map getQueryCache(Context env)
    {
        // Finds or lazily creates this instance's map under cacheId inside the root map the
        // Context returns for cacheType.
        java.util.Map cacheRoot = env.getCache(cacheType);
        
        java.util.Map cacheInstance = (java.util.Map) cacheRoot.get(cacheId);
        if (cacheInstance == null)
        {
            cacheInstance = new java.util.HashMap();
            cacheRoot.put(cacheId, cacheInstance);
        }
        return cacheInstance;
    }
    
    public virtual Provider getSource()
    {
        return provider;
    }
    
    public virtual void setSource(Provider value)
    {
        if (value == null)
        {
            throw new java.lang.IllegalArgumentException("CachingProvider setSource cannot take a null provider");
        }
        provider = value;
        // A fresh id means results cached for the previous provider are no longer looked up by
        // this instance.
        cacheId = cacheIdPrefix + getNextInstance();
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
    
    public virtual com.obrotro.wing.Component[] getChildComponents()
    {
        int count = 1;
        com.obrotro.wing.Component[] children = new com.obrotro.wing.Component[count];
        children[0] = provider;
        return children;
    }
    
    public virtual void dispose()
    {
        //Nothing to do
    }
    
    /// <summary>
    /// Returns the shared counter's current value as a string and then increments it, so successive
    /// calls yield "0", "1", "2".
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)] private static string getNextInstance()
    {
        lock (typeof(CachingProvider))
        {
            string tempInstance = System.Convert.ToString(instance);
            instance++;
            return tempInstance;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public virtual new object MemberwiseClone()
    {
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)] public override string ToString()
    {
        return ObjectImpl.jloToString(this);
    }
} // end of class CachingProvider
}
