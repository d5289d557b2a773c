/*
 * Wraps another launch behavior so that remote application launches take client settings from the
 * user's bandwidth profile. The wrapped launch runs first and builds the launch info. For remote
 * launches this class then changes that same object before returning it.
 */
using System;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.types;

namespace com.obrotro.wing.core.bandwidthcontrolprovider
{
	[JavaInterfaces("1;com/obrotro/wing/core/mpssource/MPSLaunch;")]
	public class BCPLaunch : MPSLaunch
	{
		[JavaFlags(0)]
		public MPSLaunch mpslaunch;

		/// <summary>
		/// A wrapped launch is required because launch always hands the call to it.
		/// </summary>
		public BCPLaunch(MPSLaunch m)
		{
			if ( m == null )
			{
				throw new IllegalArgumentException("BCPLaunch: constructor cannot have null argument");
			}
			this.mpslaunch = m;
		}

		  [JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/SourceIOException;com/obrotro/wing/ResourceUseException;")]
		public virtual CommonAppLaunchInfo launch(HashMap @params, Context env, AppLaunchParams appLaunchParams)
		{
			if (env == null)
			{
				throw new IllegalArgumentException("BCPLaunch: cannot launch with null context");
			}

			// The wrapped launch runs before the profile is read, so if it throws, no profile
			// lookup happens.
			CommonAppLaunchInfo cai = mpslaunch.launch(@params, env, appLaunchParams);
			BandwidthProfile prof = env.getAccessPrefs().getBandwidthProfile();
			
			if ( (object)appLaunchParams.getLaunchClientType().getAppAccessMethod() == (object)AppAccessMethod.REMOTE )
			{
				// A remote launch must return an AppLaunchInfo, or this cast throws.
				AppLaunchInfo ali = (AppLaunchInfo)cai;
				ali.setBandwidthProfile(prof);

				// A null profile is still stored above, but audio, color and printing then stay as
				// the wrapped launch set them.
				if ( prof 
					!= null )
				{
					// The constants are compared by reference. Any non-null profile other than
					// HIGH falls to the else branch.
					if ( (object)prof == (object)BandwidthProfile.HIGH )
					{
						ali.setAudioQuality(AudioQuality.HIGH);
						ali.setColorDepth(ColorDepth.COLOR_TRUE);
					}
					else 
					{
						ali.setAudioQuality(AudioQuality.OFF);
						ali.setColorDepth(ColorDepth.COLOR_HIGH);
					}
				
					// Printing is on only for HIGH and MED_HIGH. For example, MED_HIGH gives audio
					// off, high color and printing on.
					java.lang.Boolean printVal = ( ((object)prof == (object)BandwidthProfile.HIGH || (object)prof == (object)BandwidthProfile.MED_HIGH) 
						? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE);

					ali.setClientPrintingEnabled(printVal);
				}
			}
			return cai;
		}

		#region Java to C# Stubs
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		#endregion
	}
}
