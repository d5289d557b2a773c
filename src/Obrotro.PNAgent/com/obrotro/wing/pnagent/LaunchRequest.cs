/*
 * Represents a launch request. Callers resolve the target resource, launch it with
 * AppLaunchParams, and turn launch info into an ICA file from launch info plus default and
 * override ICAFile arguments, or into a RAD file for streamed launch info.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterfaces("1;com/obrotro/wing/pnagent/Request;")]
	[JavaInterface]
	public interface LaunchRequest : Request
	{
		[JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/NoSuchResourceException;")]
		com.obrotro.wing.webpn.ResourceInfo getTarget();
		[JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;com/obrotro/wing/NoSuchResourceException;")]
		CommonAppLaunchInfo launchApp(AppLaunchParams appLaunchParams);
		ICAFile convertToICAFile(AppLaunchInfo launchInfo, ICAFile defaults, ICAFile overrides);
		RADFile convertToRADFile(StreamedAppLaunchInfo launchInfo);
		string getICATemplateFileName();
		java.util.Set getClientTypes();
		string getResourceId();
	}
}
