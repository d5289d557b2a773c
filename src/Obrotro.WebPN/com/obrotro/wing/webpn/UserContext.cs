/*
 * Per-user entry point to the WebPN. It exposes the owning WebPN, the environment adaptor, access
 * prefs, active farms, the client device and access conditions. It also offers folder and resource
 * lookup, launching of applications and documents, and conversion of launch info to ICA, RAD or
 * RDP client data. Session disconnect, log off and reconnect lookup round it out.
 */
using System;
using java.util;
using com.obrotro.wing;
using com.obrotro.wing.types;

namespace com.obrotro.wing.webpn
{
	public interface UserContext
	{
		WebPN getWebPN();

		UserEnvironmentAdaptor getEnvironmentAdaptor();

		AccessPrefs getAccessPrefs();

		Set getActiveFarms();

		/// <summary>
		/// Returns the binding of farm name and access token for the named active farm.
		/// </summary>
		FarmBinding getActiveFarm(string name);

		DeviceInfo getClientDevice();

		AccessConditions getAccessConditions();

		void  setAccessConditions(AccessConditions accessConditions);

		void  close();

		FolderContentInfo findFolderContent(string path, FolderResourceTypeFlags requestFlags);

		FolderContentInfo findFolderContent(string path);

		ApplicationInfoSet findDocumentPlayersByExt(string path);

		ResourceInfo findResourceInfo(string id);

		ResourceInfoSet findAllVisibleResources();

		CommonAppLaunchInfo launchApp(string id, AppLaunchParams appLaunchParams);

		CommonAppLaunchInfo launchDoc(string appId, string path, AppLaunchParams appLaunchParams);

		ICAFile convertToICAFile(AppLaunchInfo launchInfo, ICAFile defaults, ICAFile overrides);

		RADFile convertToRADFile(StreamedAppLaunchInfo launchInfo);

		ClientParams convertToRDPClientParams(AppLaunchInfo launchInfo, ClientParams template);

		/// <summary>
		/// Disconnect and log off report their outcome as a bare SearchStatus rather than a result
		/// set.
		/// </summary>
		SearchStatus disconnectClientSessions();

		SearchStatus logOffClientSessions();

		SessionInfoSet findReconnectableSessions(bool includeActive);

		[Obsolete] bool desktopsAvailable();

		[Obsolete] bool appsAvailable();

		void  powerOffDesktop(string id);
	}
}
