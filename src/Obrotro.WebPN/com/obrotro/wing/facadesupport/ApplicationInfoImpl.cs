/*
 * Reads a published application's launch settings from the engine's resource attributes, on top of
 * what PublishedItemInfoImpl and ResourceInfoImpl already read. Nothing is cached, so each getter
 * looks the attribute up again on every call.
 */
using com.obrotro.wing.core;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	public class ApplicationInfoImpl : PublishedItemInfoImpl, ApplicationInfo
	{
		public ApplicationInfoImpl(Resource resource) : base(resource)
		{
		}

		/// <summary>
		/// The application's name at its farm.
		/// </summary>
		public virtual string getInternalAppName()
		{
			return resource.getAttributeString("Obrotro.IdAtSource");
		}

		public virtual ColorDepth getColorDepth()
		{
			// This is a direct cast: a missing attribute comes back as null, and a value of
			// another type throws InvalidCastException.
			return (ColorDepth) resource.getAttribute("Obrotro.MPS.ColorDepth");
		}

		public virtual AppDisplaySize getDisplaySize()
		{
			return (AppDisplaySize) resource.getAttribute("Obrotro.MPS.AppDisplaySize");
		}

		public virtual AudioQuality getAudioQuality()
		{
			return (AudioQuality) resource.getAttribute("Obrotro.MPS.AudioQuality");
		}

		public virtual EncryptionLevel getEncryptionLevel()
		{
			return (EncryptionLevel) resource.getAttribute("Obrotro.MPS.Encryption");
		}

		public virtual bool getSSLEnabled()
		{
			// A missing attribute reads as false.
			return resource.getBooleanAttribute("Obrotro.MPS.SSLEnabled", false);
		}

		/// <summary>
		/// The cookies the farm sends with the application; none is an empty array.
		/// </summary>
		public virtual ClientCookie[] getClientCookies()
		{
			ClientCookie[] cookies = (ClientCookie[]) resource.getAttribute("Obrotro.MPS.Cookies");
			return cookies == null ? new ClientCookie[0] : cookies;
		}

		public virtual FileType[] getFileTypes()
		{
			object[] values = resource.getAttributeValues("Obrotro.MPS.PlaysFileType");
			// Each value is cast one by one into a fresh FileType array. A missing attribute gives
			// an empty array, so callers never get null.
			return values == null ? new FileType[0] : System.Array.ConvertAll(values, v => (FileType) v);
		}

		public virtual ClientType[] getClientTypes()
		{
			object[] values = resource.getAttributeValues("Obrotro.MPS.AccessClient");
			return values == null ? new ClientType[0] : System.Array.ConvertAll(values, v => (ClientType) v);
		}

		public virtual bool getAppIsDesktop()
		{
			// Defaults to false, so a resource without the attribute is treated as a plain
			// application rather than a desktop.
			return resource.getBooleanAttribute("Obrotro.MPS.AppIsDesktop", false);
		}
	}
}
