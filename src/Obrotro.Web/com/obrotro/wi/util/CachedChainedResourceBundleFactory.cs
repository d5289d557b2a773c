using java.util;
using com.obrotro.wing.util;

namespace com.obrotro.wi.util
{
/// <summary>A utility class that consolidates ResourceBundles from multiple other factories
/// and caches the created bundles.
/// <p/>
/// @since 4.0
/// 
/// @see ChainedResourceBundleFactory
/// </summary>
public class CachedChainedResourceBundleFactory : ChainedResourceBundleFactory
{
  private java.util.HashMap bundleCache;
	
	public CachedChainedResourceBundleFactory(com.obrotro.wing.util.ResourceBundleFactory[] factories)
			: base(factories, true)
	{
    this.bundleCache = new java.util.HashMap();
  }
	
	public override java.util.ResourceBundle getResourceBundle(Locale locale)
	{
    // A null locale returns null without touching the cache.
    if (locale == null)
		{
      return null;
    }

    ResourceBundle bundle;

    // The lock is not held while the base factory runs, so two threads can build the same bundle
    // at once. The last put wins, and both results are equivalent bundles.
    lock (this.bundleCache)
		{
      if (this.bundleCache.containsKey(locale))
			{
        return (ResourceBundle) bundleCache.get(locale);
      }
    }

    bundle = base.getResourceBundle(locale);
    
    lock (this.bundleCache)
		{
      // A null bundle from the base is cached as well, so that locale is never looked up again.
      bundleCache.put(locale, bundle);
    }

    return bundle;
  }
}
}
