/*
 * Wraps an existing MPSLaunch so that, for remote launches, the user's access preferences from the
 * Context override matching settings in the launch info. The constructor stores the wrapped
 * launch. Each launch call delegates to it first and then applies the preferences, so preference
 * values replace whatever the wrapped launch chose.
 */
namespace com.obrotro.wing.core.applyaccessprefs
{
	using com.obrotro.wing;
	using com.obrotro.wing.core.mpssource;
	using com.obrotro.wing.types;
	
	public class AAPLaunch : com.obrotro.wing.core.mpssource.MPSLaunch
	{
		/// <summary>
		/// Set once in the constructor and never null afterward; every launch call is forwarded to
		/// it.
		/// </summary>
		private com.obrotro.wing.core.mpssource.MPSLaunch wrappedLaunch;
		
		public AAPLaunch(com.obrotro.wing.core.mpssource.MPSLaunch launch)
		{
			if (launch == null)
			{
				throw new java.lang.IllegalArgumentException("AAPLaunch: constructor cannot have null argument");
			}
			wrappedLaunch = launch;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/SourceIOException;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;")]
		public virtual com.obrotro.wing.CommonAppLaunchInfo launch(java.util.HashMap @params, Context env, com.obrotro.wing.AppLaunchParams appLaunchParams)
		{
			// Checked before delegating, so the wrapped launch is never reached with a null
			// context.
			if (env == null)
			{
				throw new java.lang.IllegalArgumentException("AAPLaunch: attempting to launch with null user context");
			}

			// Runs first so the preference values applied below overwrite its settings rather than
			// being overwritten by them.
			com.obrotro.wing.CommonAppLaunchInfo result = wrappedLaunch.launch(@params, env, appLaunchParams);

			AccessPrefs ap = env.getAccessPrefs();

			// Only remote access launches are adjusted; for other access methods the wrapped
			// result is returned unchanged.
			if (appLaunchParams.getLaunchClientType().getAppAccessMethod() == AppAccessMethod.REMOTE)
			{
				AppLaunchInfo ali = (AppLaunchInfo) result;
				// Each preference is applied only when set; a null preference leaves the value the
				// wrapped launch produced, e.g. a null seamless preference keeps its seamless
				// flag.
				if (ap.getSeamless() != null)
				{
					ali.setSeamless(ap.getSeamless().booleanValue());
				}
				if (ap.getAllowClearTypeRemoting() != null)
				{
					ali.setAllowFontSmoothing(ap.getAllowClearTypeRemoting());
				}
				if (ap.getAppDisplaySize() != null)
				{
					ali.setDisplaySize(ap.getAppDisplaySize());
				}
				
				if (ap.getAudioQuality() != null)
				{
					ali.setAudioQuality(ap.getAudioQuality());
				}
 				if (ap.getColorDepth() != null)
				{
					ali.setColorDepth(ap.getColorDepth());
				}
				if (ap.getPrinterEnabled() != null)
				{
					ali.setClientPrintingEnabled(ap.getPrinterEnabled());
				}
				if (ap.getSpecialFolderRedirectionEnabled() != null)
				{
					ali.setSpecialFolderRedirectionEnabled(ap.getSpecialFolderRedirectionEnabled());
				}
				if (ap.getCOMPortEnabled() != null)
				{
					ali.setCOMPortMappingEnabled(ap.getCOMPortEnabled());
				}
				if (ap.getVirtualCOMPortEnabled() != null)
				{
					ali.setVirtualCOMPortEnabled(ap.getVirtualCOMPortEnabled().booleanValue());
				}
				if (ap.getKeyPassthroughOption() != null)
				{
					ali.setKeyPassthroughOption(ap.getKeyPassthroughOption());
				}
				if (ap.getSmartCardAuth() != null)
				{
					ali.setUseSmartCardAuth(ap.getSmartCardAuth().booleanValue());
				}
				if (ap.getPassthroughAuth() != null)
				{
					ali.setUsePassthroughAuth(ap.getPassthroughAuth().booleanValue());
				}
				if (ap.getSSPIAuth() != null)
				{
					ali.setUseSSPIAuth(ap.getSSPIAuth().booleanValue());
				}
				if (ap.getLocale() != null)
				{
					ali.setLocale(ap.getLocale());
				}
 			}
			
			return result;
		}
	}
}
