using System;
using AppLaunchInfo = com.obrotro.wing.AppLaunchInfo;
using AppLaunchParams = com.obrotro.wing.AppLaunchParams;
using ResourceUseException = com.obrotro.wing.ResourceUseException;
using DesktopInfo = com.obrotro.wing.webpn.DesktopInfo;
using UserContext = com.obrotro.wing.webpn.UserContext;
using ClientType = com.obrotro.wing.types.ClientType;
using RetryRequiredException = com.obrotro.wing.RetryRequiredException;
using DelayedLaunchControl = com.obrotro.wi.controls.DelayedLaunchControl;
using DelayedLaunchUtilities = com.obrotro.wi.pageutils.DelayedLaunchUtilities;
using Embed = com.obrotro.wi.pageutils.Embed;
using LaunchUtilities = com.obrotro.wi.pageutils.LaunchUtilities;

namespace com.obrotro.wi.pages.site
{
	public abstract partial class LaunchResource
	{
	    /// <summary>
	    /// A desktop may have to be started before it can be used, so it is launched here first:
	    /// when the farm says to retry later the launch becomes a delayed launch; when it
	    /// succeeds, the launch information is kept in the session for the launch page, which
	    /// then uses it instead of launching again. Other resources, and a desktop that a retry
	    /// has already started, are launched by the launch page alone.
	    /// </summary>
	    protected internal virtual LaunchResult tryDelayedLaunch(UserContext userContext)
	    {
	        LaunchResult result = new LaunchResult();
	        result.resultCode = LaunchResult.SUCCESS;
	        DelayedLaunchControl control = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
	        if (!(resInfo is DesktopInfo) || (control != null && control.hasReadyToLaunchResource(appID)))
	        {
	            return result;
	        }

	        ClientType client = Embed.toWingClientType(Embed.getScriptedHostedAppLaunchClient(wiContext));
	        try
	        {
	            AppLaunchInfo launchInfo = (AppLaunchInfo) userContext.launchApp(appID, new AppLaunchParams(client));
	            LaunchUtilities.putCachedLaunchInfo(wiContext, appID, launchInfo);
	        }
	        catch (RetryRequiredException ex)
	        {
	            result = handleDelayedLaunch(client, ex);
	        }
	        catch (ResourceUseException ex)
	        {
	            result = (ex.getCause() is RetryRequiredException) ? handleDelayedLaunch(client, (RetryRequiredException) ex.getCause()) : getLaunchErrorUrl(ex);
	        }
	        catch (java.lang.Exception ex)
	        {
	            result = getLaunchErrorUrl(ex);
	        }
	        return result;
	    }
	}
}
