/*
 * Maps the remote client chosen for the request to a tag naming the in-page launch client,
 * converts such tags to a wing ClientType, and sizes hosted application windows.
 * getScriptedHostedAppLaunchClient picks the tag, and isScriptedHostedAppLaunch treats an empty
 * tag as no scripted launch. WindowDimensions takes a size preference from the user or the
 * application and scales it to the screen.
 */
using System;
using com.obrotro.wi.mvc;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pageutils
{
	public class Embed
	{
		public const string ICA_JAVACLIENT = "ICA-JavaClient";
		public const string RDP_ACTIVEX = "RDP-ActiveX";
		public const string ICA_ICOCLIENT = "ICA-ICOClient";
		public const string RADE_RCOCLIENT = "rade-rcoclient";

		public static string getScriptedHostedAppLaunchClient(WIContext wiContext)
		{
			MPSClientType clientType = Include.getSelectedRemoteClient(wiContext);

			string result;
			if (clientType == MPSClientType.JAVA)
			{
				result = ICA_JAVACLIENT;
			}
			else if (clientType == MPSClientType.EMBEDDED_RDP)
			{
				result = RDP_ACTIVEX;
			}
			else if (clientType == MPSClientType.LOCAL_ICA && Include.doIcaLaunchViaScripting(wiContext))
			{
				result = ICA_ICOCLIENT;
			}
			else
			{
				// Empty string means no scripted launch; isScriptedHostedAppLaunch tests for
				// exactly this value.
				result = "";
			}

			return result;
		}

		public static bool isScriptedHostedAppLaunch(WIContext wiContext)
		{
			bool result = !getScriptedHostedAppLaunchClient(wiContext).Equals("");
			return result;
		}

		public static bool isScriptedStreamingAppLaunch(WIContext wiContext)
		{
			// RADE is only support in IE for now

			bool result = wiContext.getClientInfo().isIE();

			return result;
		}

		public static ClientType toWingClientType(string clientStr)
		{
			// Any other tag, including ICA_JAVACLIENT, ICA_ICOCLIENT and null, falls through to
			// ICA_30.
			ClientType result = ClientType.ICA_30;

			if (RDP_ACTIVEX == clientStr)
			{
				result = ClientType.RDP;
			}
			else if (RADE_RCOCLIENT == clientStr)
			{
				result = ClientType.RADE;
			}

			return result;
		}

		public class WindowDimensions
		{
			private string desiredHRES;
			private string desiredVRES;

			public WindowDimensions(WIContext wiContext, ApplicationInfo res, int screenHRES, int screenVRES)
			{
				desiredHRES = null;
				desiredVRES = null;

				AppDisplaySize appWindowPreference = null;

				// The user's own size preference is read only when customizing settings is
				// allowed; otherwise the application's display size is used.
				if (wiContext.getConfiguration().getAllowCustomizeSettings())
				{
					appWindowPreference = wiContext.getUserPreferences().getAppDisplaySize();
				}

				if (appWindowPreference == null && res != null)
				{
					appWindowPreference = res.getDisplaySize();
				}

				// Falls back to 640x480 when no preference exists or when either screen dimension
				// is -1.
				desiredHRES = "640";
				desiredVRES = "480";

				if (appWindowPreference != null && screenHRES != -1 && screenVRES != -1)
				{
					// Concatenation yields decimal text; a computed width of 1024 becomes "1024".
					desiredHRES = "" + appWindowPreference.calcPixelWidth(screenHRES);
					desiredVRES = "" + appWindowPreference.calcPixelHeight(screenVRES);
				}
			}

			public virtual string getHRES()
			{
				String result = desiredHRES;
				return result;
			}
            
			public virtual string getVRES()
			{
				String result = desiredVRES;
				return result;
			}
		}
	}
}
