/*
 * Turns error statuses reported by the XML service into exceptions that carry an error ID, its
 * arguments, an optional internal error type and value, server-suggested resolutions and a
 * property map. The constructor that takes an XmlServiceErrorInfo copies all of these from that
 * block, while the ID-only constructor leaves them null or empty. logException writes a localized
 * diagnostic entry only for IDs found in a static set of loggable errors. It picks the resource
 * key by whether internal error data is present.
 */
using System;

namespace com.obrotro.wing.core.xmlclient.types{
		using com.obrotro.wing.util;
		using com.obrotro.wing.types;
		using com.obrotro.wing.core.xmlclient.util;
		
		
		/// <summary> The Exception class to handle Non-IMA MetaFrame XML Service errors. 
		/// 
		/// </summary>
		public class TransactionStatusException:XmlClientException, ResolvableException
		{
			/// <summary>Returns resolutions suggested by the Server using its own policy, </summary>
			public virtual ErrorResolution[] getSuggestedResolutions()
			{
				// Returns the stored array as is; it stays null after the ID-only constructor
				// unless setErrorResolutions has been called.
				return suggestedResolutions;
			}
			/// <summary>Returns whether the given resolution is among the suggested resolutions.</summary>
			/// <param name="resolution">The resolution to look for.
			/// </param>
			public virtual bool hasSuggestedResolution(ErrorResolution resolution)
			{
				// Both values are cast to Object so the search goes through CtxArrays.contains
				// over whatever array suggestedResolutions currently holds.
				return CtxArrays.contains((System.Object[]) suggestedResolutions, (System.Object) resolution);
			}
			private const System.String RESBUNDLE = "xmlclient_strings";
			private const System.String MSGPREFIX_TRANS_STATUS_EXCEPTION = "TransactionStatusException.";
			/// <summary>
			/// The key used when both an internal error type and value are present, giving
			/// "TransactionStatusException.IMAError".
			/// </summary>
			private const System.String MSGKEY_IMAERROR = MSGPREFIX_TRANS_STATUS_EXCEPTION + ErrorId_IMAError;
			
			private System.String internalError;
			
			private System.String internalErrorType;
			
			private com.obrotro.wing.types.ErrorResolution[] suggestedResolutions;
			private java.util.Map properties;
			
			public const System.String ErrorId_ChangePasswordOldInvalid = "ChangePasswordOldInvalid";
			public const System.String ErrorId_ChangePasswordNewInvalid = "ChangePasswordNewInvalid";
			public const System.String ErrorId_ChangePasswordFailed = "ChangePasswordFailed";
			public const System.String ErrorId_ChangePasswordConsistencyCheck = "ChangePasswordConsistencyCheck";
			public const System.String ErrorId_CharlotteErrorBadCredentials = "CharlotteErrorBadCredentials";
			public const System.String ErrorId_CharlotteErrorUnspecified = "CharlotteErrorUnspecified";
			public const System.String ErrorId_CharlotteErrorInvalidLogonHours = "CharlotteErrorInvalidLogonHours";
			public const System.String ErrorId_CharlotteErrorAccountDisabled = "CharlotteErrorAccountDisabled";
			public const System.String ErrorId_CharlotteErrorAccountLockedOut = "CharlotteErrorAccountLockedOut";
			public const System.String ErrorId_CharlotteErrorNoAlternateAddress = "CharlotteErrorNoAlternateAddress";
			public const System.String ErrorId_CharlotteErrorCredentialsMustChange = "CharlotteErrorCredentialsMustChange";
			public const System.String ErrorId_CharlotteErrorCredentialsExpired = "CharlotteErrorCredentialsExpired";
			public const System.String ErrorId_CharlotteAppHostUnreachable = "CharlotteAppHostUnreachable";
			public const System.String ErrorId_WorkspaceControlNotTrusted = "WorkspaceControlNotTrusted";
			/// <summary>
			/// Matching uses the string value, so isEqual(ErrorId_NotLicensed) tests for
			/// "WorkspaceControlNotLicensed", not the constant's name.
			/// </summary>
			public const System.String ErrorId_NotLicensed = "WorkspaceControlNotLicensed";
			public const System.String ErrorId_CharlotteMFServerOverloaded = "CharlotteMFServerOverloaded";
			public const System.String ErrorId_TicketingDisabled = "TicketingDisabled";
			public const System.String ErrorId_Disallowed = "Disallowed";
			public const System.String ErrorId_NotRegistered = "NotRegistered";
			public const System.String ErrorId_IMAError = "IMAError";
			public const System.String ErrorId_RetryRequired = "RetryRequired";
			public const System.String ErrorId_ActiveSessionLimitReached = "ActiveSessionLimitReached";
			public const System.String ErrorId_UnsupportedAddressType = "UnsupportedAddressType";
			public const System.String ErrorId_NoAvailableWorkstation = "NoAvailableWorkstation";
			public const System.String ErrorId_ConnectionRefused = "ConnectionRefused";
			public const System.String ErrorId_SidEnumerationDenied = "SidEnumerationDenied";
			public const System.String ErrorId_SidEnumerationFailed = "SidEnumerationFailed";
			public const System.String ErrorId_WorkstationInMaintenance = "WorkstationInMaintenance";
			/// <summary>
			/// These IDs also differ from their constant names, and each message key is built from
			/// the value, e.g. "TransactionStatusException.ServerTimedOut".
			/// </summary>
			public const System.String ErrorId_NotPermitted = "OperationNotPermitted";
			public const System.String ErrorId_NotSupported = "OperationNotSupported";
			public const System.String ErrorId_NoMachine = "NoMachineFoundForUser";
			public const System.String ErrorId_NotFound = "ResourceNotFound";
			public const System.String ErrorId_OperationInProgress = "OperationInProgress";
			public const System.String ErrorId_TimedOut = "ServerTimedOut";
			public const System.String ErrorId_AccessDenied = "AccessDeniedToUser";
			public const System.String ErrorId_WorkstationInMaintenancePowerOff = "WorkstationInMaintenancePowerOff";
			
			public const System.String RETRY_DELAY_HINT = "RetryDelayHint";
			
			public const System.String RETRY_REASON = "RetryReason";
			public const System.String RETRY_KEY = "RetryKey";
			
			/// <summary>
			/// Shared by every instance and filled once by the static constructor; isLoggable reads
			/// it.
			/// </summary>
			private static readonly java.util.HashSet loggableErrors = new java.util.HashSet();
			
			/// <summary>Initializes a new instance of the <b><c>TransactionStatusException</c></b> class.</summary>
			/// <param name="errorId">Connection Server error ID
			/// </param>
			public TransactionStatusException(System.String errorId):base(errorId, null)
			{
				internalError = null;
				internalErrorType = null;
				suggestedResolutions = null;
				// An empty map is created up front so addProperty and getProperty work on
				// exceptions built from an ID alone.
				properties = new java.util.HashMap(5);
			}
			/// <summary>Initializes a new instance of the <b><c>TransactionStatusException</c></b> class with a 
			/// specified error message.</summary>
			/// <param name="errorId">Connection Server error ID
			/// </param>
			/// <param name="errorInfo">Error info block returned from XMLClient.
			/// </param>
			public TransactionStatusException(System.String errorId, XmlServiceErrorInfo errorInfo):base(errorId, (System.Object[]) errorInfo.getArguments())
			{
				internalError = null;
				internalErrorType = null;
				suggestedResolutions = null;
				properties = new java.util.HashMap(5);
				
				// These assignments overwrite the defaults set just above, and properties now
				// refers to the map that errorInfo returned rather than the fresh HashMap.
				internalErrorType = errorInfo.getInternalErrorType();
				internalError = errorInfo.getInternalErrorValue();
				properties = errorInfo.getProperties();
				suggestedResolutions = errorInfo.getSuggestedResolutions();
				// Recorded so logException can append the request class in brackets after the
				// service address.
				setRequestClass(errorInfo.getRequestClass());
			}
			
			/// <summary> Return the internal codes embedded in the exception, e,g. IMA errors.
			/// 
			/// </summary>
			public virtual System.String getInternalError()
			{
				return internalError;
			}
			
			/// <summary> Return the type of the internal errors embedded in the exception.
			/// 
			/// </summary>
			public virtual System.String getInternalErrorType()
			{
				return internalErrorType;
			}

            public virtual bool isLoggable()
            {
                // An exact string lookup on the error ID, so "CharlotteErrorAccountLockedOut" is
                // logged while "RetryRequired" is not.
                return loggableErrors.contains(getErrorId());
            }
			
			/// <summary>For a particular error, get a property.  These are associated at parse-time.
			/// 
			/// </summary>
			public virtual System.Object getProperty(System.Object key)
			{
				return properties.get(key);
			}
			
			/// <summary>For a particular error, put a property.
			/// 
			/// </summary>
			public virtual void  addProperty(System.Object key, System.Object value_Renamed)
			{
				// Writing an existing key replaces its earlier value.
				properties.put(key, value_Renamed);
			}
			
			/// <summary>For a particular error, put a map of properties
			/// 
			/// </summary>
			/// <param name="map">The properties to add.
			/// </param>
			public virtual void addProperties(java.util.Map map)
			{
				// Keys already present are overwritten with the values from the given map.
				properties.putAll(map);
			}

			/// <summary>
			/// Sets the resolutions raturned from WIS.
			/// </summary>
			/// <param name="resolutions">
			/// </param>
			public virtual void setErrorResolutions(ErrorResolution[] resolutions)
			{
				// Replaces the whole array rather than merging with resolutions parsed from the
				// error info.
				this.suggestedResolutions = resolutions;
			}
			
			public override void  logException(System.Object serviceAddress, LocalizableString xmlServiceStatus, StaticEnvironmentAdaptor envAdaptor)
			{
				// Errors whose ID is not in loggableErrors are silently skipped.
				if(isLoggable())
				{
					System.Object[] args = getErrorArguments();
					// The layout matches WireException: slot 0 is the address, 1 the service
					// status, 2 the internal type, 3 the internal value and 4 is left empty. The
					// error arguments follow from slot 5, so two arguments give an array of 7 with
					// them at 5 and 6. The base class never leaves the argument array null.
					System.Object[] logArgs = new System.Object[5 + args.Length];
					// For an address "host:80" and request class "RequestAppData" this gives
					// "host:80 [RequestAppData]"; a null address yields an empty string even when
					// a request class is set.
					logArgs[0] = serviceAddress != null?serviceAddress.ToString() + ((getRequestClass() != null)?" [" + getRequestClass() + "]":""):"";
					// Null values are replaced with empty placeholders so every slot the message
					// format references holds a value.
					logArgs[1] = (xmlServiceStatus != null)?xmlServiceStatus:new LocalizableString("");
					logArgs[2] = (getInternalErrorType() != null)?getInternalErrorType():"";
					logArgs[3] = (getInternalError() != null)?getInternalError():"";
					logArgs[4] = "";
					for (int i = 0; i < args.Length; i++)
					{
						logArgs[5 + i] = args[i];
					}
					System.String key;
					// Both internal fields must be non-null to use the shared IMA error message.
					// Otherwise the key is the prefix plus the ID, e.g.
					// "TransactionStatusException.CharlotteErrorBadCredentials".
					if (getInternalErrorType() != null && getInternalError() != null)
						key = MSGKEY_IMAERROR;
					else
						key = MSGPREFIX_TRANS_STATUS_EXCEPTION + getErrorId();
					
					// The message is resolved from the "xmlclient_strings" bundle supplied by the
					// environment adaptor, with logArgs filling its placeholders.
					LocalizableString xmlServiceCodes = new LocalizableString(envAdaptor.getResourceBundleFactory(RESBUNDLE), key, logArgs);
					
					envAdaptor.getDiagnosticLogger().log(MessageType.ERROR, xmlServiceCodes);
				}
			}
			static TransactionStatusException()
			{
				// Runs once before the class is first used, so isLoggable always sees the full
				// set; adding an ID the HashSet already holds leaves it unchanged.
				loggableErrors.add(ErrorId_CharlotteErrorCredentialsExpired);
				loggableErrors.add(ErrorId_CharlotteErrorBadCredentials);
				loggableErrors.add(ErrorId_CharlotteErrorUnspecified);
				loggableErrors.add(ErrorId_CharlotteErrorInvalidLogonHours);
				loggableErrors.add(ErrorId_CharlotteErrorAccountDisabled);
				loggableErrors.add(ErrorId_CharlotteErrorAccountLockedOut);
				loggableErrors.add(ErrorId_CharlotteErrorNoAlternateAddress);
				loggableErrors.add(ErrorId_CharlotteErrorCredentialsMustChange);
				loggableErrors.add(ErrorId_CharlotteErrorCredentialsExpired);
				loggableErrors.add(ErrorId_SidEnumerationDenied);
				loggableErrors.add(ErrorId_SidEnumerationFailed);
			}
		}
}
