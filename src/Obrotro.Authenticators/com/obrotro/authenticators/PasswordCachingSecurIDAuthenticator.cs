/*
 * Keeps an aceclnt session open after a successful authentication so that the login password
 * cached on it can be read back or replaced. Init opens the inherited sdiHandle with SD_InitEx
 * instead of SD_Init. CloseHandleWhenAuthenticated returns false, which stops the base class from
 * closing that handle on success, so getPassword and setPassword must follow a successful
 * Authenticate or NextTokencode. Both password methods ignore their user argument and act on the
 * current handle. A missing export or a non-success code becomes an
 * AuthenticatorInitializationException.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using com.obrotro.wi.util;

namespace com.obrotro.authenticators
{
	/// <summary>
	/// C# wrapper for RSA's aceclnt.dll. Allows PIN validation, password caching and retrieval of the set PIN format.
	/// </summary>
	public class PasswordCachingSecurIDAuthenticator : SecurIDAuthenticator, PasswordCache, IPasswordCachingSecurIDAuthenticator
	{
		/// <summary>
		/// Marshalled to SD_InitEx as an int; the members keep the default values 0, 1 and 2, so
		/// their order matters to the native side.
		/// </summary>
		private enum RSA_DA_AGENT_TYPE
		{
			RSA_DA_AGENT_LOCAL,
			RSA_DA_AGENT_DOMAIN,
			RSA_DA_AGENT_ANY
		}

		/// <summary>
		/// Bounds both the read buffer in getPassword and the written byte count in setPassword,
		/// with the terminator counted.
		/// </summary>
		private const int MAX_PASSWORD_BYTES = 128;
		private static readonly bool AUTHENTICATION_TRACING_ENABLED = Trace.enabled("Authentication");

		[DllImport("aceclnt", EntryPoint = "SD_InitEx")]
		private static extern uint SD_InitEx(ref uint aceHandle, int bSupportOA, RSA_DA_AGENT_TYPE agentType);

		[DllImport("aceclnt", EntryPoint = "AceGetLoginPW", CharSet = CharSet.Ansi)]
		private static extern uint AceGetLoginPW(uint aceHandle, StringBuilder pw, ref uint pwLen);

		[DllImport("aceclnt", EntryPoint = "AceSetLoginPW")]
		private static extern uint AceSetLoginPW(uint aceHandle, byte[] pw, uint pwLen);

		private int SD_FALSE = 0;
		private int SD_TRUE = 1;

		private void trace(String msg)
		{
			if (AUTHENTICATION_TRACING_ENABLED)
			{
				Trace.trace(this, msg);
			}
		}

		protected override uint Init()
		{
			trace("Init called");
			uint aceReturnCode = 0;
			try
			{
				RSA_DA_AGENT_TYPE agentType = RSA_DA_AGENT_TYPE.RSA_DA_AGENT_ANY;
				int isOA = SD_FALSE;
				// Agent type ANY with bSupportOA set to 0; the native call writes the new handle
				// straight into the inherited field through the ref argument.
				aceReturnCode = SD_InitEx(ref sdiHandle, isOA, agentType);				
			}
			catch (EntryPointNotFoundException)
			{
				// Raised when the loaded aceclnt lacks the SD_InitEx export, which shows only on
				// the first call into it.
				throw new AuthenticatorInitializationException("RSADLLVersionProblem");
			}
			trace("Aceclnt.dll::SD_InitEx(handle '" + sdiHandle + "') returned '" + aceReturnCode + "'");
			return aceReturnCode;
		}

		protected override bool CloseHandleWhenAuthenticated()
		{
			// Keeps the handle open after ACM_OK so the cached password stays reachable through
			// it.
			return false;
		}

		public String getPassword(String user)
		{
			trace("GetPassword called");
			String returnValue = "";
			// Capacity and maximum are both 128, so the native side gets a buffer of that size;
			// pwLen carries the size in and the reported length back.
			StringBuilder pw = new StringBuilder(MAX_PASSWORD_BYTES, MAX_PASSWORD_BYTES);
			uint pwLen = MAX_PASSWORD_BYTES;
			uint aceReturnCode = 0;
			try
			{
				aceReturnCode = AceGetLoginPW(sdiHandle, pw, ref pwLen);
			}
			catch (EntryPointNotFoundException)
			{
				throw new AuthenticatorInitializationException("RSADLLVersionProblem");
			}
			trace("Aceclnt.dll::AceGetLoginPW(handle '" + sdiHandle + "') returned '" + aceReturnCode + "' (bufLen: '" + pwLen + "').");

			if (aceReturnCode == ACE_SUCCESS)
			{
				returnValue = pw.ToString();
				//Cut out any garbage in the rest of the allocated memory
				if (pwLen <  returnValue.Length)
				{
					returnValue = returnValue.Substring(0, (int)pwLen);
				}
			}
			else
			{
				throw new AuthenticatorInitializationException("RSAGetPasswordFailed");
			}
			return returnValue;
		}

		public void setPassword(String user, String password)
		{
			trace("SetPassword called");
			uint code = 0;
			try
			{
				System.Text.Encoding encoding = System.Text.Encoding.Default;
				//Add trailing \0
				byte[] pw = encoding.GetBytes(password + "\0");

				uint pwLen = (uint)pw.Length;
				if (pwLen > MAX_PASSWORD_BYTES)
				{
					trace("Failed SetPassword (too long): " + pwLen + " bytes.");
					throw new AuthenticatorInitializationException("RSASetPasswordFailed");
				}
				trace("Calling Aceclnt.dll::AceSetLoginPW(handle '" + sdiHandle + "', password '[suppressed]', pwLen '" + pwLen + "') returned '" + code + "'");
				code = AceSetLoginPW(sdiHandle, pw, pwLen);
			}
			catch (EntryPointNotFoundException)
			{
				throw new AuthenticatorInitializationException("RSADLLVersionProblem");
			}

			trace("Aceclnt.dll::AceSetLoginPW(handle '" + sdiHandle + "') returned '" + code + "'");
			if (code != ACE_SUCCESS)
			{
				throw new AuthenticatorInitializationException("RSASetPasswordFailed");
			}
		}
	}
}
