using System;
using com.obrotro.wi.util;
using com.obrotro.wi.logging;
using com.obrotro.wi.config;
using com.obrotro.wing;
using com.obrotro.wing.aspnetadaptor;
using com.obrotro.wing.util;
using System.Configuration;
using System.Threading;
using System.Web;

namespace com.obrotro.wi.aspnetenvironment
{
	/// <summary> Web Interface specific ASPNetStaticAdaptor implementation.
	/// 
	/// </summary>
	public class WIASPNetStaticAdaptor : ASPNetStaticAdaptor
	{

		/// <summary> The key to use for retrieving the event source under which log events should be
		/// logged from the configuration.
		/// </summary>
		public const System.String EVENT_SOURCE_KEY = "LOG:EVENT_SOURCE";

		/// <summary> The key to use for retrieving the site filesystem path from the configuration.
		/// </summary>
		public const System.String SITE_FILESYSTEM_PATH_KEY = "LOG:SITE_FILESYSTEM_PATH";
		
		/// <summary> The bundlename of the logging messages.
		/// </summary>
		public const System.String LOGGER_BUNDLE = "common_strings";
		
		/// <summary> The DiagnosticLogger with this adaptor. Environment specific.</summary>
		private DiagnosticLogger diagLogger = null;
		
		/// <summary> The configuration key for the common_languages.properties, for overrides.</summary>
		private const System.String COMMON_LANGUAGES_KEY = "COMMON_LANGUAGES_PATH";
		
		/// <summary> A thread-safe mapping of bundle names to ResourceBundleFactory instances.
		/// </summary>
		private System.Collections.Hashtable factoryCache;

		/// <summary> Creates a new adaptor for use in ASP.NET environments.
		/// 
		/// </summary>
		public WIASPNetStaticAdaptor(System.Web.HttpApplication app):base(app)
		{
			diagLogger = null;
			factoryCache = new System.Collections.Hashtable();
			
			// Missing keys give null; ASPNetDiagnosticLogger then uses the default source and
			// omits the path.
			System.String evtSrc = (System.String) ConfigurationSettings.AppSettings[EVENT_SOURCE_KEY];
			System.String siteFilesystemPath = (System.String) ConfigurationSettings.AppSettings[SITE_FILESYSTEM_PATH_KEY];
			
			// The logger's factory goes through the same cache, so later lookups of LOGGER_BUNDLE
			// return this instance until the cache is cleared.
			diagLogger = new ASPNetDiagnosticLogger(evtSrc, siteFilesystemPath, getResourceBundleFactory(LOGGER_BUNDLE));
		}
		
		/// <summary> Returns the Logger to be used for diagnostic logging by the system adhering to
		/// this adaptor. Environment specific logger.
		/// 
		/// </summary>
		/// <returns> The DiagnosticLogger for standard error logging in this
		/// environment.
		/// </returns>
		public override Logger getDiagnosticLogger()
		{			
			return diagLogger;
		}
		
		/// <summary> Return a ResourceBundleFactory which can be used to provide localization
		/// information in the current environment.
		/// 
		/// </summary>
		/// <returns> the localization ResourceBundleFactory.
		/// 
		/// </returns>
		public override ResourceBundleFactory getResourceBundleFactory(System.String bundleName)
		{
			// throws illegal argument if bundle name is null
			if (bundleName == null)
			{
				// Hashtable rejects null keys, so null is refused before any lookup.
				throw new java.lang.IllegalArgumentException("Bundle name cannot be null");
			}
			WIResourceBundleFactory factory = null;
			
			// Lock and lookup use the same captured table, so a concurrent clearBundleFactoryCache
			// cannot split them across two tables.
			System.Object factoryCaches = factoryCache;
			System.Threading.Monitor.Enter(factoryCaches);
			try
			{
				factory = (WIResourceBundleFactory) factoryCache[bundleName];
			}
			finally
			{
				System.Threading.Monitor.Exit(factoryCaches);
			}
			
			// Create the new ResourceBundle factory
			if (factory == null)
			{
				factory = new WIResourceBundleFactory(bundleName, (StaticEnvironmentAdaptor) this);
				// COMMON_LANGUAGES_PATH sets a backup location for the common languages properties
				// so configuration can override them.
				factory.setBackupLocation(getConfigurationValue(COMMON_LANGUAGES_KEY));

				// The field is read again here; after a cache clear the factory goes into the new
				// table.
				object cacheLock = factoryCache;
				System.Threading.Monitor.Enter(cacheLock);
				try
				{
					factoryCache[bundleName] = factory;
				}
				finally
				{
					System.Threading.Monitor.Exit(cacheLock);
				}
			}
			
			return factory;
		}

		
		/// <summary> Just calls the appropriate method on the ASPNetDiagnosticLogger,
		/// per-environment logging code.
		/// 
		/// </summary>
		/// <param name="conf">DiagnosticLoggerConfiguration
		/// </param>
		public virtual void  setDiagnosticLoggerConfiguration(DiagnosticLoggerConfiguration conf)
		{
			// Throws if diagLogger is null, but the constructor always assigns it.
			diagLogger.setDiagnosticLoggerConfiguration(conf);
		}		

				
		/// <summary> Override the system locale for the current thread, used by logger to localize
		/// message.
		/// </summary>
		/// <param name="locale">locale arg of desired locale to override to.
		/// </param>
		public override void  overrideSystemLocale(java.util.Locale locale)
		{
			base.overrideSystemLocale(locale);
			// The logger keeps its own locale, so it must be updated in addition to the base
			// adaptor.
			diagLogger.setLocale(locale);
		}
				
		/// <summary> Clears the resourcefactory cache.
		/// 
		/// </summary>
		public virtual void  clearBundleFactoryCache()
		{
			// Swapping in a new table leaves threads holding the old lock working on the old
			// table; their stores are lost. The diagnostic logger keeps its existing factory.
			factoryCache = new System.Collections.Hashtable();
		}
	}
}
