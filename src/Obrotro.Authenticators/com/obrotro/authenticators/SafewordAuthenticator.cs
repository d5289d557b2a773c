/*
 * Drives a COM authentication agent, found by ProgID, through late-bound reflection calls and
 * turns its integer result into the SUCCESS, FAILED and INVALID strings shared with
 * SecurIDAuthenticator. The constructor resolves the agent Type once per process under a static
 * lock, creates one agent instance per authenticator and gives it a name. Any failure during
 * construction surfaces as AuthenticatorInitializationException. Authenticate returns FAILED
 * without a call when no instance is held.
 */
using System;
using System.Reflection;
using com.obrotro.wi.util;

namespace com.obrotro.authenticators
{
	/// <summary>
	/// C# wrapper for Safeword's COM agent. Allows validation of passwords using Safeword servers.
	/// </summary>
	public class SafewordAuthenticator : ISafewordAuthenticator
	{
		private static object mutex = new object();
		private object safewordWebAgent = null;
		/// <summary>
		/// Shared by all instances and assigned only under mutex; a null lookup result leaves it
		/// null, so the next constructor tries the lookup again.
		/// </summary>
		private static Type safewordWebAgentType = null;
		private const int SUCCESS = 1;
		private const int BAD_CREDENTIALS = 3;
		private const int BAD_DOMAIN = 27061;
		private const int PASSCODE_EXPIRED = 27062;
		/// <summary>
		/// Reuses the base class strings so callers compare both authenticators' results against
		/// one set of values.
		/// </summary>
		public const String RET_SUCCESS = SecurIDAuthenticator.RET_SUCCESS;
		public const String RET_FAILED = SecurIDAuthenticator.RET_FAILED;
		public const String RET_INVALID = SecurIDAuthenticator.RET_INVALID;

		private const String SAFEWORD_PROGID = "NFuseStrongAuthenticator.Authenticator";

		private static readonly bool AUTHENTICATION_TRACING_ENABLED = Trace.enabled("Authentication");

		public SafewordAuthenticator()
		{
			trace("SafewordAuthenticator() called");
			try
			{
				lock (mutex)
				{
					if (safewordWebAgentType == null)
					{
						safewordWebAgentType = getTypeFromProgID(SAFEWORD_PROGID);
					}
				}
				// Created outside the lock; a null type makes CreateInstance throw, and the catch
				// below turns that into the initialization error.
				safewordWebAgent = Activator.CreateInstance(safewordWebAgentType);
				setAgentName();
			}
			catch (Exception e)
			{
				trace("SafewordAuthenticator():: Exception: " + e.Message + " ... " + e.StackTrace);
				safewordWebAgent = null;
				throw new AuthenticatorInitializationException("SafewordDLLProblem");
			}
		}

		/// <summary>
		/// The registered COM class of the ProgID; without COM (Mono, where GetTypeFromProgID is not
		/// implemented) a loaded class that declares the ProgID.
		/// </summary>
		private static Type getTypeFromProgID(String progId)
		{
			try
			{
				// Returns null for an unregistered ProgID, which falls through to the assembly
				// scan.
				Type type = Type.GetTypeFromProgID(progId);
				if (type != null)
				{
					return type;
				}
			}
			catch (NotImplementedException)
			{
			}
			// Fallback: the first loaded class whose ProgIdAttribute matches exactly, case
			// included, wins. Assemblies whose types cannot be loaded are skipped, and null is
			// returned when nothing matches.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (Exception)
				{
					continue;
				}
				foreach (Type type in types)
				{
					System.Runtime.InteropServices.ProgIdAttribute attribute = (System.Runtime.InteropServices.ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(System.Runtime.InteropServices.ProgIdAttribute));
					if (attribute != null && attribute.Value == progId)
					{
						return type;
					}
				}
			}
			return null;
		}

		private void setAgentName()
		{
			trace("setAgentName() called");
			// A failure here is only traced, so construction still succeeds with the agent
			// unnamed.
			try
			{
				if (safewordWebAgent != null)
				{
					object[] parameters = new[] { (object) "Web Interface" };
					safewordWebAgentType.InvokeMember(
						"SetAgentName",
						BindingFlags.InvokeMethod,
						null,
						safewordWebAgent,
						parameters);
				}
			}
			catch (Exception e)
			{
				trace("setAgentName():: Exception: " + e.Message + " ... " + e.StackTrace);
			}
		}

		private void trace(String msg)
		{
			if (AUTHENTICATION_TRACING_ENABLED)
			{
				Trace.trace(this, msg);
			}
		}

		public String Authenticate(String username, String domain, String passcode, String clientId)
		{
			trace("Authenticate() called");
			String returnValue = RET_FAILED;
			if (safewordWebAgent != null)
			{
				// The COM method takes passcode before domain, unlike this method's own parameter
				// order.
				object[] parameters = new[] {(object) username, (object) passcode, (object) domain, (object) clientId};
				// Exceptions from the invocation and a non-int result are not caught here and
				// reach the caller.
				var aceReturnCode = (int) safewordWebAgentType.InvokeMember(
					"Authenticate",
					BindingFlags.InvokeMethod,
					null,
					safewordWebAgent,
					parameters);
				trace("Authenticate(user '" + username + "') returned '" + aceReturnCode + "'");
				// Example: 27061 (BAD_DOMAIN) maps to INVALID, while any unlisted code, such as 0,
				// maps to FAILED.
				switch (aceReturnCode)
				{
					case SUCCESS:
						returnValue = RET_SUCCESS;
						break;
					case BAD_CREDENTIALS:
					case BAD_DOMAIN:
					case PASSCODE_EXPIRED:
						returnValue = RET_INVALID;
						break;
					default:
						returnValue = RET_FAILED;
						break;
				}
			}

			return returnValue;
		}
	}
}
