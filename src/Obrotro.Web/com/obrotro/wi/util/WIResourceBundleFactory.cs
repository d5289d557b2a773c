/*
 * Loads and caches locale-specific property bundles for one named bundle. getResourceBundle tries
 * four file names from general to specific: base, language, language_country and
 * language_country_variant. Each file is read from the adaptor's resource stream or, failing that,
 * from an optional backup directory. Each loaded file is chained with the previous one as its
 * parent. The resulting bundle is cached per locale, so later calls for that locale return it
 * without reading any files.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using java.util;
using com.obrotro.wing.util;
using com.obrotro.wing;

namespace com.obrotro.wi.util
{
	[JavaInterfaces("1;java/io/Serializable;")]
	public class WIResourceBundleFactory : ResourceBundleFactory, java.io.Serializable
	{
		private StaticEnvironmentAdaptor envAdaptor;
		
		private HashMap bundleCache;
		
		private System.String backupLocation;
		
		private System.String bundleName;
		
		[JavaFlags(4)]
		public WIResourceBundleFactory()
		{
			this.envAdaptor = null;
			this.bundleCache = new HashMap();
			this.backupLocation = null;
			this.bundleName = null;
		}
		
		public WIResourceBundleFactory(System.String bundleName, StaticEnvironmentAdaptor envAdaptor) : base(true)
		{
			this.envAdaptor = null;
			this.bundleCache = new HashMap();
			this.backupLocation = null;
			this.bundleName = null;
			
			// Both arguments are required, and the fields stay null if the check fails.
			if (bundleName == null || envAdaptor == null)
			{
				throw new IllegalArgumentException("Cannot have null arguments");
			}
			
			this.bundleName = bundleName;
			this.envAdaptor = envAdaptor;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override ResourceBundle getResourceBundle(Locale locale)
		{
			// A null locale yields null rather than an exception and is never cached.
			if (locale == null)
			{
				return null;
			}
			
			// For bundle name b and locale en_US with an empty variant, the last two names are
			// b_en_US.properties and b_en_US_.properties, so the trailing-underscore form is still
			// tried.
			System.String[] StringAttrValues1 = new System.String[4];
			StringAttrValues1[0] = bundleName + ".properties";
			StringAttrValues1[1] = bundleName + "_" + locale.getLanguage() + ".properties";
			StringAttrValues1[2] = bundleName + "_" + locale.getLanguage() + "_" + locale.getCountry() + ".properties";
			StringAttrValues1[3] = bundleName + "_" + locale.getLanguage() + "_" + locale.getCountry() + "_" + locale.getVariant() + ".properties";
			System.String[] RESOURCE_FILES_TO_LOAD = StringAttrValues1;
			
			_ResourceBundle parentBundle = null;
			// The lock is released before loading, so concurrent misses for one locale each load
			// the files and the last put wins.
			lock (bundleCache)
			{
				if (bundleCache.containsKey(locale))
				{
					return (_ResourceBundle) bundleCache.get(locale);
				}
			}
			
			for (int i = 0; i < RESOURCE_FILES_TO_LOAD.Length; i++)
			{
				InputStream inputStream = null;
				
				try
				{
					inputStream = envAdaptor.getResourceStream("ResourceFiles", "/" + RESOURCE_FILES_TO_LOAD[i]);
					
					if (inputStream == null)
					{
						if (backupLocation != null)
						{
							inputStream = IOUtilities.fileInputStream(backupLocation + System.IO.Path.DirectorySeparatorChar + RESOURCE_FILES_TO_LOAD[i]);
						}
					}
					
					// A found file becomes the child of the previous one, so lookups fall back
					// from most specific to base; missing files are skipped without breaking the
					// chain.
					if (inputStream != null)
					{
						parentBundle = new _ResourceBundle(parentBundle, inputStream);
					}
				}
				finally
				{
					IOUtilities.close(inputStream);
				}
			}
			
			// This throws only when none of the four files was found, and the failure is not
			// cached, so a later call tries again.
			if (parentBundle == null)
			{
				throw new IOException("Resource bundle could not be created");
			}
			
			lock (bundleCache)
			{
				bundleCache.put(locale, parentBundle);
			}
			
			return parentBundle;
		}
		
		public virtual System.String getBackupLocation()
		{
			return backupLocation;
		}
		
		public virtual void  setBackupLocation(System.String loc)
		{
			// With separator '/', the value "/data/lang/" becomes "/data/lang", so the later join
			// adds exactly one separator. Only one trailing separator is removed, and null
			// switches the backup lookup off.
			if (loc != null && loc.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				backupLocation = loc.Substring(0, (loc.Length - 1)-(0));
			}
			else
			{
				backupLocation = loc;
			}
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override System.Object MemberwiseClone()  {
			return com.ms.vjsharp.lang.ObjectImpl.clone(this);
		}
		[JavaFlags(4227073)]
		public override System.String ToString()  {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Property bundle read from a stream, whose lookups fall back to an optional parent
		/// bundle.
		/// </summary>
		[JavaFlags(42)]
		private class _ResourceBundle : PropertyResourceBundle
		{
			[JavaThrownExceptions("1;java/io/IOException;")]
			public _ResourceBundle(_ResourceBundle parent, InputStream is_Renamed):base(is_Renamed)
			{
				if (parent != null)
				{
					this.setParent(parent);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			new public virtual System.Object MemberwiseClone()  {
				return com.ms.vjsharp.lang.ObjectImpl.clone(this);
			}
			[JavaFlags(4227073)]
			public override System.String ToString()  {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
