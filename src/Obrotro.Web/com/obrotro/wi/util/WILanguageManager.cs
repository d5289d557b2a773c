/*
 * Sets up a language manager over a required environment adaptor. The default locale falls back to
 * the platform default when none is given. The language registry is built at construction and
 * replaced with a fresh one on each discoverLanguages call.
 */
using com.ms.vjsharp.cor;
using com.obrotro.wi.localization;
using com.obrotro.wing;
using java.lang;
using java.util;

namespace com.obrotro.wi.util
{
	public class WILanguageManager : LanguageManager
	{
		public WILanguageManager(StaticEnvironmentAdaptor envAdaptor, Locale defaultLocale)
		{
			if ((envAdaptor == null))
			{
				throw new IllegalArgumentException("Cannot have null adaptor");
			}
			if ((defaultLocale != null))
			{
				this.setDefaultLocale(defaultLocale);
			}
			else
			{
				this.setDefaultLocale(Locale.getDefault());
			}
			// The adaptor is kept so that discoverLanguages can build a new registry from it
			// later.
			this.envAdaptor = envAdaptor;
			langRegistry = new WILanguageRegistry(envAdaptor);
		}
		
		/// <summary>
		/// Replaces the whole registry instead of updating it, so packs found by the previous scan
		/// are dropped.
		/// </summary>
		public override void  discoverLanguages()
		{
			langRegistry = new WILanguageRegistry(envAdaptor);
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new public virtual System.Object MemberwiseClone()  {
			return com.ms.vjsharp.lang.ObjectImpl.clone(this);
		}
		[JavaFlags(4227073)]
		public override System.String ToString()  {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
