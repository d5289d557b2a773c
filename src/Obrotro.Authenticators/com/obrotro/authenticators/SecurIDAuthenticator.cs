/*
 * Wraps aceclnt through P/Invoke and walks one native session handle through a passcode exchange.
 * Authenticate checks the input, reopens sdiHandle through Init, locks the username and runs
 * SD_Check. Its result string tells the caller what comes next: NextTokencode after
 * NEXT_TOKENCODE, or ChangePIN after a CHANGE_PIN result, with GetSystemPIN for a system-chosen
 * PIN. Those follow-ups work on the handle the previous step left open and return FAILED when it
 * is zero. Final outcomes close the handle, as do Dispose and the finalizer. Subclasses change how
 * the handle opens, and whether success closes it, through Init and CloseHandleWhenAuthenticated.
 */
using System;
using System.Text;
using java.lang;
using System.Runtime.InteropServices;
using com.obrotro.wi.util;

/// <summbary>Helper class to simplify the SecurID interface over the RSA aceclnt.dll.</summbary>
namespace com.obrotro.authenticators
{
	public class SecurIDAuthenticator : IDisposable, ISecurIDAuthenticator
	{
		private static object mutex = new object();
		/// <summary>
		/// Set under mutex once the library has loaded, so forceDllLoad runs at most once per
		/// process; a missing DLL leaves it false, and the next constructor tries again.
		/// </summary>
		private static bool RSADllLoaded = false;
		private static readonly bool AUTHENTICATION_TRACING_ENABLED = Trace.enabled("Authentication");

		[DllImport("aceclnt", EntryPoint = "SD_Init")]
		private static extern uint SD_Init(ref uint aceHandle);

		[DllImport("aceclnt", EntryPoint = "SD_Close")]
		private static extern uint SD_Close(uint aceHandle);

		[DllImport("aceclnt", EntryPoint = "SD_Lock")]
		private static extern uint SD_Lock(uint aceHandle, String username);

		[DllImport("aceclnt", EntryPoint = "SD_Check")]
		private static extern uint SD_Check(uint aceHandle, String passcode, String username);

		[DllImport("aceclnt", EntryPoint = "SD_Pin")]
		private static extern uint SD_Pin(uint aceHandle, String pin);

		[DllImport("aceclnt", EntryPoint = "SD_Next")]
		private static extern uint SD_Next(uint aceHandle, String nextcode);

		[DllImport("aceclnt", EntryPoint = "AceGetSystemPin")]
		private static extern uint AceGetSystemPin(uint aceHandle, StringBuilder pin);

		[DllImport("aceclnt", EntryPoint = "AceGetUserSelectable")]
		private static extern uint AceGetUserSelectable(uint aceHandle, ref byte selectable);

		[DllImport("aceclnt", EntryPoint = "forceDllLoad")]
		private static extern void forceDllLoad();

		/// <summary>
		/// Ace* helper calls report success as 1, while SD_* calls return ACM codes where 0 is OK;
		/// ACM_ACCESS_DENIED is also 1, so each result must be compared against its own family.
		/// </summary>
		protected const uint ACE_SUCCESS = 1;
		private const uint ACM_OK = 0;
		private const uint ACM_ACCESS_DENIED = 1;
		private const uint ACM_NEXT_CODE_REQUIRED = 2;
		private const uint ACM_NEXT_CODE_BAD = 4;
		private const uint ACM_NEW_PIN_REQUIRED = 5;
		private const uint ACM_NEW_PIN_ACCEPTED = 6;
		private const uint ACM_NEW_PIN_REJECTED = 7;
		private const uint ACM_SHELL_OK = 8;
		private const uint ACM_SHELL_BAD = 9;
		private const uint ACM_TIME_OK = 10;
		private const uint ACM_SUSPECT_ACK = 13;
		private const uint ACM_LOG_ACK = 16;
		private const uint ACM_NO_SERVER = 23;
		private const uint ACM_INVALID_SERVER = 24;
		private const uint ACM_OK_2 = 25;
		private const uint ACM_DOWNGRADE = 26;
		private const uint ACM_ACK_NAMELOCK = 27;

		private const uint ACE_ERR_START = 100;
		private const uint ACE_ERR_INVALID_HANDLE = 101;
		private const uint ACE_ERR_NOT_INITIALIZED = 102;
		private const uint ACE_PROCESSING = 150;
		private const uint ACE_START = 200;
		private const uint ACE_CFGFILE_NOT_FOUND = 201;
		private const uint ACE_CFGFILE_READ_FAIL = 202;
		private const uint ACE_EVENT_CREATE_FAIL = 203;
		private const uint ACE_SEMAPHORE_CREATE_FAIL = 204;
		private const uint ACE_THREAD_CREATE_FAIL = 205;
		private const uint ACE_SOCKET_LIB_NOT_FOUND = 206;
		private const uint ACE_PTHREAD_FAIL = 207;
		private const uint ACE_PTHREAD_CREATE_FAIL = 208;
		private const uint ACE_PTHREADATTR_FAIL = 209;
		private const uint ACE_PTHREADATTR_CREATE_FAIL = 210;
		private const uint ACE_PTHREADCONDVAR_CREATE_FAIL = 211;
		private const uint ACE_PTHREADMUTEX_CREATE_FAIL = 212;
		private const uint ACE_NET_START = 300;
		private const uint ACE_NET_SEND_PACKET_FAIL = 301;
		private const uint ACE_NET_WAITING_TIMEOUT = 302;
		private const uint ACE_INIT_START = 400;
		private const uint ACE_INIT_NO_RESOURCE = 402;
		private const uint ACE_INIT_SOCKET_FAIL = 403;
		private const uint ACE_INIT_SYNCRONIZE_FAIL = 303;
		private const uint ACE_CHECK_START = 500;
		private const uint ACE_CHECK_PIN_REQ_NOT_KNOWN = 501;
		private const uint ACE_TOO_MANY_CALLERS = 700;
		private const uint ACE_NOT_ENOUGH_STORAGE = 750;
		private const uint ACE_INVALID_ARG = 800;
		private const uint ACE_UNDEFINED = 900;
		private const uint ACE_UNDEFINED_USERNAME = 901;
		private const uint ACE_UNDEFINED_PASSCODE = 902;
		private const uint ACE_UNDEFINED_NEXT_PASSCODE = 903;
		private const uint ACE_UNDEFINED_PIN = 904;
		private const uint ACE_UNDEFINED_CLIENTADDR = 905;
		/// <summary>
		/// Zero means no open session; the field is protected so a subclass Init can fill it and
		/// subclass calls can reuse it.
		/// </summary>
		protected uint sdiHandle = 0;

		/// <summary>
		/// Values written by AceGetUserSelectable, mapped to the CHANGE_PIN results in
		/// getNewPINMode.
		/// </summary>
		private const byte CANNOT_CHOOSE_PIN = 0;
		private const byte USER_SELECTABLE = 1;
		private const byte MUST_CHOOSE_PIN = 2;

		public const string RET_SUCCESS = "SUCCESS";
		public const string RET_FAILED = "FAILED";
		public const string RET_INVALID = "INVALID";
		public const string RET_NEXT_TOKENCODE = "NEXT_TOKENCODE";
		public const string RET_CHANGE_PIN_USER = "CHANGE_PIN_USER";
		public const string RET_CHANGE_PIN_SYSTEM = "CHANGE_PIN_SYSTEM";
		public const string RET_CHANGE_PIN_EITHER = "CHANGE_PIN_EITHER";

		/// <summary>
		/// Usernames must be shorter than 128 characters, passcodes and next codes at most 64, and
		/// new PINs at most 8; MAX_PIN_LENGTH sizes the GetSystemPIN buffer.
		/// </summary>
		private const int MAX_PIN_LENGTH = 16;
		private const int MAX_USER_PIN_LENGTH = 8;
		private const int MAX_TOKEN_LENGTH = 64;
		private const int MAX_PASSCODE_LENGTH = 64;
		private const int MAX_USERNAME_LENGTH = 128;

		public SecurIDAuthenticator()
		{
			lock (mutex)
			{
				if (!RSADllLoaded)
				{
					try
					{
						// Any call into an export makes the loader resolve aceclnt, so a missing
						// DLL fails construction rather than the first authentication.
						forceDllLoad();
					}
					catch (DllNotFoundException)
					{
						throw new AuthenticatorInitializationException("RSADLLProblem");
					}
					catch (EntryPointNotFoundException)
					{
						// aceclnt.dll successfully loaded but not the forceDllLoad endpoint.
						// This endpoint (which does nothing but force the DLL to load)
						// was added at some point after we started doing this call, so
						// an older version of aceclnt.dll doesn't have it. (BPN-60579)
					}
					// Also reached when only the export is missing, since the library itself
					// loaded.
					RSADllLoaded = true;
				}
			}
		}

		~SecurIDAuthenticator()
		{
			// Releases the native session if Dispose was never called.
			closeHandle();
		}

		public void Dispose()
		{
			closeHandle();
		}

		private void trace(String msg)
		{
			if (AUTHENTICATION_TRACING_ENABLED)
			{
				Trace.trace(this, msg);
			}
		}

		private void closeHandle()
		{
			trace("CloseHandle called");
			// Zeroing the field makes repeated calls harmless and tells later steps that no
			// session exists.
			if (sdiHandle != 0)
			{
				trace("Aceclnt.dll::SD_Close(handle '" + sdiHandle + "')");
				SD_Close(sdiHandle);
				sdiHandle = 0;
			}
		}

		protected virtual uint Init()
		{
			trace("Init called");
			uint aceReturnCode = 0;
			// Returns an ACM code, which Authenticate compares against ACM_OK.
			aceReturnCode = SD_Init(ref sdiHandle);
			trace("Aceclnt.dll::SD_Init(handle '" + sdiHandle + "') returned '" + aceReturnCode + "'");
			return aceReturnCode;
		}

		protected virtual bool CloseHandleWhenAuthenticated()
		{
			return true;
		}

		public String Authenticate(String username, String passcode)
		{
			trace("Authenticate called");
			String returnValue = RET_FAILED;

			// Bad input returns INVALID without touching the native session.
			if (IsValidUser(username) && IsValidInput(passcode, MAX_PASSCODE_LENGTH))
			{
				// Drops any session left from an earlier exchange before opening a fresh one; if
				// Init fails, the result stays FAILED.
				closeHandle();
				if (Init() == ACM_OK)
				{
					uint aceReturnCode = SD_Lock(sdiHandle, username);
					trace("Aceclnt.dll::SD_Lock(handle '" + sdiHandle + "', username '" + username + "') returned '" + aceReturnCode + "'");
					switch (aceReturnCode)
					{
						case ACM_ACCESS_DENIED: // If denied, may be the lockout mode - try to reopen
							closeHandle();
							// One retry only: short-circuiting skips SD_Lock when the reopen
							// fails, and either failure ends with FAILED.
							if (Init() != ACM_OK || SD_Lock(sdiHandle, username) != ACM_OK)
							{
								closeHandle();
								break;
							}
							returnValue = doCheck(username, passcode);
							break;
						case ACM_OK:
							returnValue = doCheck(username, passcode);
							break;
						// An unknown user is reported like a bad passcode rather than as a system
						// failure.
						case ACE_UNDEFINED_USERNAME:
							returnValue = RET_INVALID;
							closeHandle();
							break;
						default:
							closeHandle(); // Failure
							break;
					}
				}
			}
			else
			{
				returnValue = RET_INVALID;
			}
			return returnValue;
		}

		private String doCheck(String username, String passcode)
		{
			String returnValue = RET_FAILED;
			// The native argument order puts passcode before username.
			uint aceReturnCode = SD_Check(sdiHandle, passcode, username);
			trace("Aceclnt.dll::SD_Check(handle '" + sdiHandle + "', username '" + username + "') returned '" + aceReturnCode + "'");
			switch (aceReturnCode)
			{
				case ACM_OK:
					returnValue = RET_SUCCESS;
					// Whether success ends the session is left to the subclass.
					if (CloseHandleWhenAuthenticated())
					{
						closeHandle();
					}
					break;
				case ACM_ACCESS_DENIED:
					returnValue = RET_INVALID;
					closeHandle();
					break;
				// The next-code and new-PIN branches leave the handle open because NextTokencode
				// and ChangePIN need it.
				case ACM_NEXT_CODE_REQUIRED:
					returnValue = RET_NEXT_TOKENCODE;
					break;
				case ACM_NEW_PIN_REQUIRED:
					returnValue = getNewPINMode();
					break;
				default:
					closeHandle(); // Failure
					break;
			}
			return returnValue;
		}

		private String getNewPINMode()
		{
			trace("GetNewPINMode called");
			String returnValue = RET_FAILED;

			if (sdiHandle != 0)
			{
				byte userSelectable = CANNOT_CHOOSE_PIN;
				// Starts at CANNOT_CHOOSE_PIN. For example, an out value of 2 gives
				// CHANGE_PIN_USER, while any value above 2 closes the handle and gives FAILED.
				uint aceReturnCode = AceGetUserSelectable(sdiHandle, ref userSelectable);
				trace("Aceclnt.dll::AceGetUserSelectable(handle '" + sdiHandle + "') returned '" + aceReturnCode + "'");
				if (aceReturnCode == ACE_SUCCESS)
				{
					switch (userSelectable)
					{
						case CANNOT_CHOOSE_PIN:
							returnValue = RET_CHANGE_PIN_SYSTEM;
							break;
						case MUST_CHOOSE_PIN:
							returnValue = RET_CHANGE_PIN_USER;
							break;
						case USER_SELECTABLE:
							returnValue = RET_CHANGE_PIN_EITHER;
							break;
						default:
							closeHandle(); // Failure
							break;
					}
				}
				else
				{
					closeHandle();
				}
			}
			return returnValue;
		}

		public String ChangePIN(String pin)
		{
			trace("ChangePIN called");
			String returnValue = RET_FAILED;

			// With no open session, such as after a final result, this returns FAILED without
			// calling the library.
			if (sdiHandle != 0)
			{
				if (IsValidInput(pin, MAX_USER_PIN_LENGTH))
				{
					uint aceReturnCode = SD_Pin(sdiHandle, pin);
					trace("Aceclnt.dll::SD_Pin(handle '" + sdiHandle + "') returned '" + aceReturnCode + "'");
					// Closed before the result is read, so every SD_Pin outcome ends the session;
					// codes other than accepted and rejected give FAILED.
					closeHandle();
					switch (aceReturnCode)
					{
						case ACM_NEW_PIN_ACCEPTED:
							returnValue = RET_SUCCESS;
							break;
						case ACM_NEW_PIN_REJECTED:
							returnValue = RET_INVALID;
							break;
					}
				}
				else
				{
					// A badly formed PIN leaves the session open so the caller can submit another.
					returnValue = RET_INVALID;
				}
			}
			return returnValue;
		}

		public String NextTokencode(String nextcode)
		{
			trace("NextTokencode called");
			String returnValue = RET_FAILED;

			if (sdiHandle != 0)
			{
				if (IsValidInput(nextcode, MAX_PASSCODE_LENGTH))
				{
					uint aceReturnCode = SD_Next(sdiHandle, nextcode);
					trace("Aceclnt.dll::SD_Next(handle '" + sdiHandle + "') returned '" + aceReturnCode + "'");
					switch (aceReturnCode)
					{
						// On success, the subclass decides whether the session ends; a denied or
						// undefined next code closes it.
						case ACM_OK:
							returnValue = RET_SUCCESS;
							if (CloseHandleWhenAuthenticated())
							{
								closeHandle();
							}
							break;
						case ACM_ACCESS_DENIED: // Already checked the passcode
						case ACE_UNDEFINED_NEXT_PASSCODE:
							returnValue = RET_INVALID;
							closeHandle();
							break;
						default:
							closeHandle();
							break;
					}
				}
				else
				{
					// A badly formed code leaves the session open for another attempt, unlike a
					// code the library denies.
					returnValue = RET_INVALID;
				}
			}
			return returnValue;
		}

		public String GetSystemPIN()
		{
			trace("GetSystemPIN called");
			// The buffer starts as "FAILED" with capacity 16, so with no session the method
			// returns "FAILED"; otherwise it returns whatever the buffer holds after
			// AceGetSystemPin.
			StringBuilder pin = new StringBuilder(RET_FAILED, MAX_PIN_LENGTH);

			if (sdiHandle != 0)
			{
				uint aceReturnCode = AceGetSystemPin(sdiHandle, pin);
				trace("Aceclnt.dll::AceGetSystemPin(handle '" + sdiHandle + "') returned '" + aceReturnCode + "'");
			}
			return pin.ToString();
		}

		private bool IsValidUser(String s)
		{
			// Spaces and punctuation are allowed here; only characters in the control category,
			// such as a tab, are refused.
			return s != null && s.Length < MAX_USERNAME_LENGTH && ExcludesCharacterClass(s, Character.CONTROL);
		}

		private bool IsValidInput(String s, int maxLength)
		{
			bool isValidInput = false;

			if (s != null && s.Length <= maxLength)
			{
				// An empty string passes because IsAlphaNumeric finds no character to reject;
				// "12-34" fails at the hyphen.
				isValidInput = IsAlphaNumeric(s);
			}
			return isValidInput;
		}

		private bool ExcludesCharacterClass(String s, sbyte unsafeClass)
		{
			bool safe = true;

			if (s != null)
			{
				int length = s.Length;
				for (int i = 0; safe && i < length; i++)
				{
					// Stops at the first character in the given class; a null string counts as
					// free of it.
					safe = Character.getType(s[i]) != unsafeClass;
				}
			}
			return safe;
		}

		private bool IsAlphaNumeric(String s)
		{
			bool safe = true;

			if (s != null)
			{
				int length = s.Length;
				for (int i = 0; safe && i < length; i++)
				{
					// isLetterOrDigit accepts letters and digits of any script, not only ASCII.
					safe = Character.isLetterOrDigit(s[i]);
				}
			}
			return safe;
		}
	}
}
