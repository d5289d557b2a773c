/*
 * Describes a published application: its internal name, colour depth, display size, audio quality,
 * encryption level, SSL flag, client cookies, file types and client types.
 */
using System;
using com.obrotro.wing.types;

namespace com.obrotro.wing.webpn
{
	public interface ApplicationInfo : PublishedItemInfo
	{
		string getInternalAppName();

		ColorDepth getColorDepth();

		AppDisplaySize getDisplaySize();

		AudioQuality getAudioQuality();

		EncryptionLevel getEncryptionLevel();

		bool getSSLEnabled();

		ClientCookie[] getClientCookies();

		FileType[] getFileTypes();

		ClientType[] getClientTypes();

		[Obsolete] bool getAppIsDesktop();
	}
}
