/*
 * Builds a language registry from the environment adaptor under the common-languages path key and
 * the current version number. It then attaches a resource bundle factory for the common strings
 * bundle and scans for language packs, first in the private location and then, when a backup
 * location is set, in the central one.
 */
using com.ms.vjsharp.cor;
using com.obrotro.wi;
using com.obrotro.wi.localization;
using com.obrotro.wi.types;
using com.obrotro.wing;
using java.lang;

namespace com.obrotro.wi.util
{
	public class WILanguageRegistry : LanguageRegistry
	{
		private static string KEY_COMMON_LANGUAGES = "COMMON_LANGUAGES_PATH";
		
		private static string RESBUNDLE = "common_strings";
		
		public WILanguageRegistry(StaticEnvironmentAdaptor envAdaptor) : base(envAdaptor, KEY_COMMON_LANGUAGES, Version.getVersionNumber())
		{
			this.bundleFactory = envAdaptor.getResourceBundleFactory(RESBUNDLE);
			
			// Private packs are searched first, before any central ones.
			findLanguagePacks(ResourceLocation.PRIVATE);
			
			// langBackupLocation is inherited from the base class, and the central search runs
			// only when it is non-null.
			if ((langBackupLocation != null))
			{
				findLanguagePacks(ResourceLocation.CENTRAL);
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
