/*
 * Static helpers for web pages: one rewrites a document URL that starts with two backslashes into
 * a file URL, several map authentication, desktop and power-off failures to message-key strings,
 * and the rest compare and stringify objects with null allowed, parse "On"/"Off" form values and
 * cast to string. The power-off mapping passes access-token exceptions to the exception overload.
 * That overload passes invalid-token exceptions, through their reason, to the validation-result
 * overload. No state is shared between methods.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
namespace com.obrotro.wi.pageutils{
	public class Utils
	{
		
		/// <returns> the documentUrl suitable for opening in a browser </returns>
		public static String documentURLForBrowser( DocumentInfo docInfo)
		{
			String str = docInfo.getDocumentURL();
			
			if ((StringImpl.startsWith(str, "\\\\")))
			{
				str = StringImpl.substring(str, 2, StringImpl.length(str));
				str = StringImpl.replace(str, '\\', '/');
				
				str = "file://///" + str;
			}
			return str;
		}
		
		public static String getAuthErrorMessageKey( AccessTokenException ate)
		{
			
			String resultKey = null;
			// An expired password gets the must-change key directly. An invalid token is mapped by
			// its reason through the validation-result overload, and any other exception type gets
			// the general failure key.
			if ((((Object)ate) is PasswordExpiredException))
			{
				resultKey = "CredentialsMustChange";
			}
			else if ((((Object)ate) is AccessTokenInvalidException))
			{
				resultKey = Utils.getAuthErrorMessageKey(((AccessTokenInvalidException) ate).getReason());
			}
			else
			{
				resultKey = "GeneralCredentialsFailure";
			}
			
			return resultKey;
		}
		
		public static String getAuthErrorMessageKey( AccessTokenValidationResult atvr)
		{
			String resultKey = null;
			
			// Each listed result has its own key, and any result not listed falls through to the
			// general failure key.
			if (atvr == AccessTokenValidationResult.FAILED)
			{
				resultKey = "InvalidCredentials";
			}
			else if (atvr == AccessTokenValidationResult.FAILED_ACCOUNT_EXPIRED)
			{
				resultKey = "CredentialsExpired";
			}
			else if (atvr == AccessTokenValidationResult.FAILED_ACCOUNT_LOCKED_OUT)
			{
				resultKey = "AccountLockedOut";
			}
			else if (atvr == AccessTokenValidationResult.FAILED_ACCOUNT_DISABLED)
			{
				resultKey = "AccountDisabled";
			}
			else if (atvr == AccessTokenValidationResult.FAILED_OUTSIDE_LOGIN_HOURS)
			{
				resultKey = "InvalidLogonHours";
			}
			else if (atvr == AccessTokenValidationResult.FAILED_SECRET_EXPIRED)
			{
				resultKey = "CredentialsMustChange";
			}
			else if (atvr == AccessTokenValidationResult.FAILED_NOT_LICENSED)
			{
				resultKey = "NotLicensed";
			}
			else
			{
				resultKey = "GeneralCredentialsFailure";
			}
			
			return resultKey;
		}
		
		public static String getDesktopErrorMessageKey( DesktopUnavailableException due)
		{
			
			// The generic resource key stays for any error type other than the three checked
			// below.
			String resultKey = "ResourceError";
			
			DesktopUnavailableErrorType erroType = due.getErrorType();
			
			if (erroType == DesktopUnavailableErrorType.NO_AVAILABLE_WORKSTATION)
			{
				resultKey = "UnavailableDesktop";
			}
			else if (erroType == DesktopUnavailableErrorType.CONNECTION_REFUSED)
			{
				resultKey = "CouldNotConnectToWorkstation";
			}
			else if (erroType == DesktopUnavailableErrorType.WORKSTATION_IN_MAINTENANCE)
			{
				resultKey = "WorkstationInMaintenance";
			}
			
			return resultKey;
		}
		
		public static String getPowerOffErrorMessageKey( java.lang.Exception e)
		{
			// The generic power-off key is kept unless the exception is one of the checked types.
			// A desktop-unavailable exception changes it only when the workstation is in
			// maintenance.
			String resultKey = "DesktopPowerOffError";
			
			if ((((Object)e) is AccessTokenException))
			{
				resultKey = Utils.getAuthErrorMessageKey((AccessTokenException)(Object) e);
			}
			else if ((((Object)e) is NoSuchResourceException))
			{
				resultKey = "AppRemoved";
			}
			else if ((((Object)e) is DesktopUnavailableException))
			{
				DesktopUnavailableErrorType erroType = ((DesktopUnavailableException)(Object) e).getErrorType();
				
				if (erroType == DesktopUnavailableErrorType.WORKSTATION_IN_MAINTENANCE)
				{
					resultKey = "WorkstationInMaintenancePowerOff";
				}
			}
			
			return resultKey;
		}

		public static bool safeEquals( Object v1, Object v2)
		{
			// Two nulls count as equal and a null against a non-null does not; otherwise v1's
			// Equals decides, so the answer can depend on argument order.
			bool result = (v1 == null)?((v2 == null)?true:false):v1.Equals(v2);
			return result;
		}
		
		public static String toString(Object obj)
		{
			// A null object yields the empty string rather than null.
			String result = "";
			if (obj != null)
				result = obj.ToString();
			return result;    		
		}


		public static java.lang.Boolean parseOnOffPostValue(String str) 
		{
			java.lang.Boolean onStateVal = null;
			
			// Matching ignores case, so "ON" and "off" both parse. Any other value yields null,
			// leaving the setting unchosen.
			if (Strings.equalsIgnoreCase("On", str)) 
			{
				onStateVal = java.lang.Boolean.TRUE;
				
			} // end if

			else if (Strings.equalsIgnoreCase("Off", str)) 
			{
				onStateVal = java.lang.Boolean.FALSE;
				
			} // end if
			
			else 
			{
				onStateVal = null;
			} // end else

			return onStateVal;
					
		} // end method parseOnOffPostValue  

		/// <summary>
		/// The J# cast of an object to a string: null stays null, a string is itself, anything
		/// else is a ClassCastException.
		/// </summary>
		public static String genCastToString(Object obj)
		{
			if (obj == null || obj is String)
				return (String) obj;
			throw new java.lang.ClassCastException(obj.GetType().FullName);
		}
	} // class
} // package
