using System;

namespace com.obrotro.wi.util
{
	/// <summary>
	/// Choices that depend on the browser: which image formats it shows properly.
	/// </summary>
	public sealed class ClientInfoUtilities
	{
		private ClientInfoUtilities()
		{
		}

		/// <summary> Whether the browser shows PNG images with their transparency (all but IE before 7).</summary>
		public static bool isPNGFullySupported(ClientInfo clientInfo)
		{
			return !(clientInfo.isIE() && clientInfo.getBrowserVersionMajor() < 7);
		}

		/// <summary> IE 5.5 and 6 on Windows show PNG transparency only through the DirectX filter.</summary>
		public static bool requiresDirectXFilterToShowPngAlpha(ClientInfo clientInfo)
		{
			return clientInfo.isIE() && (clientInfo.getBrowserVersionMajor() == 5 || clientInfo.getBrowserVersionMajor() == 6)
				&& (clientInfo.osWin32() || clientInfo.osWin64());
		}

		/// <summary>
		/// The image to show: a ".png" image is given as the ".gif" of the same name to a browser
		/// that cannot show PNG transparency at all.
		/// </summary>
		public static String getImageName(ClientInfo clientInfo, String imageName)
		{
			if (imageName != null && imageName.EndsWith(".png", StringComparison.OrdinalIgnoreCase)
				&& !isPNGFullySupported(clientInfo) && !requiresDirectXFilterToShowPngAlpha(clientInfo))
			{
				return imageName.Substring(0, imageName.Length - 4) + ".gif";
			}
			return imageName;
		}
	}
}
