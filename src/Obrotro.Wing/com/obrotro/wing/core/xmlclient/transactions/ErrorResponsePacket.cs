using System;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wi.util;

namespace com.obrotro.wing.core.xmlclient.transactions
{
	/// <summary>
	/// The Error Response Packet
	/// </summary>
	/// <remarks>
	/// 	<para>
	/// This class services Packet Network error response packets.
	/// </para>
	/// </remarks>
	public class ErrorResponsePacket
	{
		/// <summary>
		/// A map which maps service error IDs to appropriate exceptions that have an unmarshalling error ID
		/// </summary>
		private static readonly java.util.HashMap errorConversionMap = new java.util.HashMap(36);

		static ErrorResponsePacket()
		{
			// NFuse protocol: faults of the request or the service itself are wire errors (the
			// next service is tried); the rest are the service's answer.
			addWireExceptionMapping("version-mismatch", "CharlotteErrorVersionMismatch");
			addWireExceptionMapping("bad-request", "CharlotteErrorBadRequest");
			addWireExceptionMapping("parser-error", WireException.ErrorId_CharlotteErrorParserError);
			addWireExceptionMapping("no-server", WireException.ErrorId_CharlotteErrorNoServerAvailable);
			addWireExceptionMapping("service-unavailable", "CharlotteErrorServiceUnavailable");
			addTSExceptionMapping("failed-credentials", TransactionStatusException.ErrorId_CharlotteErrorBadCredentials);
			addTSExceptionMapping("must-change-credentials", TransactionStatusException.ErrorId_CharlotteErrorCredentialsMustChange);
			addTSExceptionMapping("expired-credentials", TransactionStatusException.ErrorId_CharlotteErrorCredentialsExpired);
			addTSExceptionMapping("account-locked-out", TransactionStatusException.ErrorId_CharlotteErrorAccountLockedOut);
			addTSExceptionMapping("invalid-logon-hours", TransactionStatusException.ErrorId_CharlotteErrorInvalidLogonHours);
			addTSExceptionMapping("account-disabled", TransactionStatusException.ErrorId_CharlotteErrorAccountDisabled);
			addTSExceptionMapping("no-alt-address", TransactionStatusException.ErrorId_CharlotteErrorNoAlternateAddress);
			addTSExceptionMapping("unspecified", TransactionStatusException.ErrorId_CharlotteErrorUnspecified);
			addTSExceptionMapping("host-unreachable", TransactionStatusException.ErrorId_CharlotteAppHostUnreachable);
			addTSExceptionMapping("ticketing-disabled", TransactionStatusException.ErrorId_TicketingDisabled);
			addTSExceptionMapping("not-trusted", TransactionStatusException.ErrorId_WorkspaceControlNotTrusted);
			addTSExceptionMapping("not-licensed", TransactionStatusException.ErrorId_NotLicensed);
			addTSExceptionMapping("disallowed", TransactionStatusException.ErrorId_Disallowed);
			addTSExceptionMapping("mfserver-overloaded", TransactionStatusException.ErrorId_CharlotteMFServerOverloaded);
			addTSExceptionMapping("retry-required", TransactionStatusException.ErrorId_RetryRequired);
			addTSExceptionMapping("active-session-limit-reached", TransactionStatusException.ErrorId_ActiveSessionLimitReached);
			addTSExceptionMapping("unsupported-address-type", TransactionStatusException.ErrorId_UnsupportedAddressType);
			addTSExceptionMapping("no-available-workstation", TransactionStatusException.ErrorId_NoAvailableWorkstation);
			addTSExceptionMapping("connection-refused", TransactionStatusException.ErrorId_ConnectionRefused);
			addTSExceptionMapping("sid-enumeration-denied", TransactionStatusException.ErrorId_SidEnumerationDenied);
			addTSExceptionMapping("sid-enumeration-failed", TransactionStatusException.ErrorId_SidEnumerationFailed);
			addTSExceptionMapping("workstation-in-maintenance", TransactionStatusException.ErrorId_WorkstationInMaintenance);
			// MachineControl protocol
			addTSExceptionMapping("access-denied", TransactionStatusException.ErrorId_AccessDenied);
			addTSExceptionMapping("in-maintenance-mode", TransactionStatusException.ErrorId_WorkstationInMaintenancePowerOff);
			addTSExceptionMapping("no-machine", TransactionStatusException.ErrorId_NoMachine);
			addTSExceptionMapping("not-found", TransactionStatusException.ErrorId_NotFound);
			addTSExceptionMapping("not-permitted", TransactionStatusException.ErrorId_NotPermitted);
			addTSExceptionMapping("not-supported", TransactionStatusException.ErrorId_NotSupported);
			addTSExceptionMapping("operation-in-progress", TransactionStatusException.ErrorId_OperationInProgress);
			addTSExceptionMapping("timed-out", TransactionStatusException.ErrorId_TimedOut);
			// Admin protocol (password change)
			addTSExceptionMapping("old-password-invalid", TransactionStatusException.ErrorId_ChangePasswordOldInvalid);
			addTSExceptionMapping("new-password-invalid", TransactionStatusException.ErrorId_ChangePasswordNewInvalid);
			addTSExceptionMapping("password-consistency-check", TransactionStatusException.ErrorId_ChangePasswordConsistencyCheck);
			addTSExceptionMapping("change-password-failed", TransactionStatusException.ErrorId_ChangePasswordFailed);
		}

		/// <summary>
		/// Maps the received service error ID to an appropriate exception and throws it
		/// </summary>
		/// <param name='errorInfo'> 
		/// Stores the error information received from XML service
		/// </param>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.WireException">
		/// Thrown if a low level communications exception is detected.
		/// </exception> 
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.TransactionStatusException">
		/// Thrown if a service level exception is detected.
		/// </exception>
		public static void handleError(XmlServiceErrorInfo errorInfo) 
		{
			// Trace.enabled is queried on every call here rather than cached in a static field.
			if (Trace.enabled("Network")) 
			{
				// The request class is copied onto the exception so callers can tell which request
				// failed.
				Trace.trace(java.lang.Class.FromType(typeof(ErrorResponsePacket)), "errorId = " + errorInfo.getErrorId(), ", requestClass = " + errorInfo.getRequestClass());
			}

			XmlClientException exception = findMatchingException(errorInfo);
			exception.setRequestClass(errorInfo.getRequestClass());
			if (exception is WireException) 
			{
				throw (WireException)exception;
			} 
			else 
			{
				// findMatchingException builds only WireException or TransactionStatusException,
				// so this cast always holds.
				throw (TransactionStatusException)exception;
			}
		}

		/// <summary>
		/// Finds a local client-side exception that matches the received service error information
		/// </summary>
		private static XmlClientException findMatchingException(XmlServiceErrorInfo errorInfo) 
		{
			XmlClientException ex = null;
			ExceptionInfo exceptionInfo = (ExceptionInfo) errorConversionMap.get(errorInfo.getErrorId());

			if (exceptionInfo != null) 
			{
				// known error id
				if (exceptionInfo.getExceptionClass().Equals(java.lang.Class.FromType(typeof(WireException)))) 
				{
					// A WireException carries the raw service error ID, while a
					// TransactionStatusException gets the whole errorInfo.
					ex = new WireException(exceptionInfo.getExceptionId(), errorInfo.getErrorId());
				} 
				else 
				{
					ex = new TransactionStatusException(exceptionInfo.getExceptionId(), errorInfo);
				}
			} 
			else 
			{
				// unknown error id
				ex = new WireException("CharlotteErrorOther", errorInfo.getErrorId());
			}
			return ex;
		}

		/// <summary>
		/// Sets up exception mapping with <see cref="com.obrotro.wing.core.xmlclient.types.WireException"/> used as destination exception
		/// </summary>
		private static void addWireExceptionMapping(String xmlErrorId, String exceptionErrorId)
		{
			// If an ID is added again, the later mapping replaces the earlier one.
			errorConversionMap.put(xmlErrorId, new ExceptionInfo(java.lang.Class.FromType(typeof(WireException)), exceptionErrorId));
		}

		/// <summary>
		/// Sets up exception mapping with <see cref="com.obrotro.wing.core.xmlclient.types.TransactionStatusException"/> used as destination exception
		/// </summary>
		private static void addTSExceptionMapping(String xmlErrorId, String exceptionErrorId)
		{
			errorConversionMap.put(xmlErrorId, new ExceptionInfo(java.lang.Class.FromType(typeof(TransactionStatusException)), exceptionErrorId));
		}

		/// <summary>
		/// Internal data storage class for holding mapping between service error ID and exception
		/// </summary>
		private class ExceptionInfo
		{
			/// <summary>
			/// Represents the destination exception to which the service error ID is mapped to
			/// </summary>
			private java.lang.Class exceptionClass;

			/// <summary>
			/// Represents the destination exception (errorID) to which the service error ID is mapped to
			/// </summary>
			private String exceptionId;

			public ExceptionInfo(java.lang.Class exceptionClass, String exceptionId) 
			{
				this.exceptionClass = exceptionClass;
				this.exceptionId = exceptionId;
			}

			/// <summary>
			/// Returns the destination exception class to which the service error ID is mapped to
			/// </summary>
			public virtual java.lang.Class getExceptionClass() 
			{
				return exceptionClass;
			}

			/// <summary>
			/// Returns the destination exception (errorID) to which the service error ID is mapped to
			/// </summary>
			public virtual String getExceptionId() 
			{
				return exceptionId;
			}
		}
	}
}
