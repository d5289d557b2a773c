using com.obrotro.wi.util;

namespace com.obrotro.wi.pageutils
{
    /// <summary>
    /// <code>Features</code> is  utility class that indicates features supported by the server.
    /// </summary>
    /// 
    public class Features 
	{
		/// <summary>
		/// The private constructor prevents instances, because all members are static.
		/// </summary>
		private Features() {}

        /// <summary>
        /// Indicates if the current environment supports the use of SecurID authentication.
        /// </summary>

        /// <returns> Whether the environment supports SecurID authentication or not.</returns>
			public static bool isSecurIDSupported()
		{
            bool result;

            // This feature is reported as available only when running on .NET.
            if (Platform.isDotNet())
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
		}

        /// <summary>
        /// Indicates if the current environment supports the use of Native SecurID + SafeWord OTP authentication.
        /// </summary>

        /// <returns> Whether the environment supports native SecurID + SafeWord OTP authentication or not.</returns>
		public static bool isNativeSecurIDSafeWordSupported()
		{
            bool result;

			// Native SecurID with SafeWord is tied to the .NET platform check, like the other
			// features here.
			if ( Platform.isDotNet() )
			{
				result = true;
			}
			else
			{
				result = false;
			}

           return result;
		}

        /// <summary>
        /// Indicates if the current environment supports the use of NDS authentication.
        /// </summary>

        /// <returns> Whether the environment supports NDS authentication or not.</returns>
		public static bool isNDSSupported()
		{
			//  NDS native is only supported with dot net

			bool result;

			// NDS support follows the platform check alone.
			if ( Platform.isDotNet() )
			{
				result = true;
			}
			else
			{
				result = false;
			}

            return result;
		}

        /// <summary>
        /// Method that indicates if the server supports SSO (single sign-on).
        /// </summary>
        /// <returns> Whether the environment supports SSO authentication or not.</returns>
		public static bool isSSOSupported()
		{
			bool result;

			// SSO support is likewise decided only by whether the platform is .NET.
			if (Platform.isDotNet())
			{
				result = true;
			}
			else
			{
				result = false;
			}

			return result;
		}
	}
}
