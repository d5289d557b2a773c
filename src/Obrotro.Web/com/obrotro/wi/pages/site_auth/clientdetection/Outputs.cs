using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wing;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.config;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.pages.site;
using com.obrotro.wi.types;
using com.obrotro.wi.util;

namespace com.obrotro.wi.pages.site_auth.clientdetection
{
	/// <summary>
	/// Page that receives the detection wizard's results, stores them in the session and user
	/// preferences, picks a feedback message and redirects. Every path through performImp ends in a
	/// client redirect and returns false.
	/// </summary>
	public class Outputs : com.obrotro.wi.pages.StandardPage
	{
		// //////////////////////////////////////////////////////////////////////////////////// private


		private string remoteClient;


		private string streamingClient;


		private string alternateResult;


		private string rdpClassID;


		private string icoStatus;
		// //////////////////////////////////////////////////////////////////////////////////
		// public


		[JavaFlags(0)]
		public com.obrotro.wi.clientdetect.ClientDetectionWizardState sWizardInfo;


		[JavaFlags(0)]
		public com.obrotro.wi.mvc.WebAbstraction web;

		/// <summary>
		/// Fields start as empty strings so a GET request, which skips the POST parsing, still
		/// passes non-null values to processWizardResults.
		/// </summary>
		public Outputs(WIContext wiContext) : base(wiContext)
		{
			remoteClient = "";
			streamingClient = "";
			alternateResult = "";
			rdpClassID = "";
			icoStatus = "";

			web = getWebAbstraction();
			sWizardInfo = pageutils.Include.getWizardState ( wiContext);
		}
        
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override bool performImp()
		{
			// Detection values are read only from a POST. On any other request they stay empty,
			// and only AlternateResult is taken from the request.
			if (web.isPostRequest())
			{
				remoteClient = web.getRequestParameter("RemoteClient");
				streamingClient = web.getRequestParameter("StreamingClient");
				rdpClassID = web.getRequestParameter("RdpClientClassId");
				icoStatus = web.getRequestParameter("IcoStatus");
				// Each posted value is kept only if it parses as a known client, a valid RDP class
				// id or a known ICO status, otherwise it becomes "". Later code can rely on these
				// strings being empty or well formed.
				remoteClient = null != Client.getClientFromString(remoteClient) ? remoteClient: "";
				streamingClient = null != Client.getClientFromString(streamingClient) ? streamingClient: "";
				rdpClassID = !com.obrotro.wi.clientdetect.WizardUtil.isValidRdpClassId(rdpClassID) ? "": rdpClassID;
				icoStatus = null != IcoStatus.getIcoStatusFromString(icoStatus) ? icoStatus: "";
			}
			// AlternateResult is read for every request method and is reset to "" unless it
			// matches one of the values listed in isValidAlternateResult. A null parameter passes
			// that check and stays null.
			alternateResult = web.getRequestParameter("AlternateResult");
			alternateResult = !isValidAlternateResult(alternateResult) ? "": alternateResult;

			// These two results leave at once and save nothing. The check is case-sensitive, while
			// isValidAlternateResult ignores case, so "logout" passes validation but falls through
			// to the general path.
			if ( StringImpl.equals ( "SessionExpired", alternateResult))
			{
				string url = com.obrotro.wi.pageutils.UIUtils.getLoggedOutRedirectURL(wiContext, MessageType.INFORMATION, "SessionExpired", null);
				web.clientRedirectToUrl(url);
				return false;
			}
			else if ( StringImpl.equals ( "Logout", alternateResult))
			{
				web.clientRedirectToUrl ( pageutils.Constants.PAGE_LOGOUT + "?" + "CTX_Token" + "=" + pageutils.SessionToken.get ( wiContext));
				return false;
			}
			else
			{
				com.obrotro.wing.webpn.UserContext userContext = null;
				// A user context is checked out only when logged in. It must be returned further
				// down before redirecting, and the null case decides how state is committed.
				if ( pageutils.Include.isLoggedIn ( wiContext.getWebAbstraction ()))
					userContext = pageutils.SessionUtils.checkOutUserContext ( wiContext);
				bool skipped = StringImpl.equals ( "Skipped", alternateResult);
				if ( ! skipped)
				{
					processWizardResults ( wiContext, userContext, sWizardInfo, remoteClient, streamingClient, alternateResult, rdpClassID, icoStatus);
				}
				else if ( sWizardInfo.getInvokedAtLogin () && ! pageutils.clientdetection.DetectionUtils.isValidClientDetectionResult ( wiContext))
				{
					processWizardResults ( wiContext, userContext, sWizardInfo, "", "", "", "", "");
					sWizardInfo.clearInvocationState ();
				}
				FeedbackMessage feedback = null;
				// The startsWith check is case-sensitive. An "error:..." value that passed the
				// case-insensitive validation gets normal feedback and not error feedback.
				if ( alternateResult != null && StringImpl.startsWith(alternateResult, "Error"))
				{
					feedback = getFeedbackForError ( wiContext, alternateResult);
				}
				else
				{
					feedback = generateFeedback ( wiContext, skipped);
				}
				string message = "";
				if ( feedback != null)
					message = pageutils.UIUtils.getMessageQueryStr ( feedback.getType (), feedback.getKey (), feedback.getLogEventId ());
				// Direct launch info is appended after the message so both reach the redirect
				// target.
				message = com.obrotro.wi.pages.site.DirectLaunch.propagateDirectLaunchInfo ( web, message);
				com.obrotro.wi.pageutils.clientdetection.DetectionUtils.clearRadeDetectionStartCookie(wiContext, sWizardInfo);
				// Without a checked-out user context, the pre-login environment adaptor holds the
				// saved state and must be committed and released here. Otherwise the context goes
				// back to the session.
				if ( userContext == null)
				{
					wiContext.getUserEnvironmentAdaptor ().commitState ();
					wiContext.getUserEnvironmentAdaptor ().destroy ();
				}
				else
					pageutils.SessionUtils.returnUserContext ( userContext);
				// Silent mode returns to the current recorded page without a message. Otherwise a
				// skip goes back to the last page and a completed run goes to the home page, both
				// carrying the feedback.
				if ( sWizardInfo.getMode () == Mode.SILENT)
				{
					string lastPage = pageutils.PageHistory.getCurrentPageURL ( wiContext.getWebAbstraction (), true);
					web.clientRedirectToUrl ( lastPage);
					return false;
				}
				else
				{
					if ( skipped)
						pageutils.PageHistory.redirectToLastPage ( wiContext, message);
					else
						pageutils.PageHistory.redirectToHomePage ( wiContext, message);
					return false;
				}
			}
		}
        
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override bool performGuard()
		{
			// The session token must be valid before the base guard runs, and the && stops
			// evaluation on the first failure.
			return pageutils.SessionToken.guard(wiContext) && base.performGuard();
		}

		/// <summary>
		/// This method will process the results from ClientDetection and save the results to
		/// a) the ClientDetectionWizardState in the session (the Wizard's internal input/output holder),
		/// b) adaptor.getClientSessionState() (for use in determining the download client site)
		/// c) UserContext (for use in determining the default client retained between sessions)
		/// 
		/// Note that saving the result does not mean the same thing if the user is already logged in
		/// versus if the user is not logged in.  If they are logged in, then we can save the results to their
		/// account; if they aren't then we do not know if they are a new user.  If it is a new user, then we 
		/// do not want to save the overall result into their account because it will end up on the "Log In" 
		/// page, which we do not means a different thing to the user than it does to us.  (We are calling 
		/// the overall result from the wizard the "Login Detection Result" because it is saved at the login
		/// page, but that is confusing to the user.)
		/// 
		/// </summary>
		public static void  processWizardResults(WIContext wiContext, com.obrotro.wing.webpn.UserContext userContext, com.obrotro.wi.clientdetect.ClientDetectionWizardState sWizardInfo, string remoteClient, string streamingClient, string alternateResult, string rdpClassID, string icoStatusResult)
		{
			// Check if the user "Skipped" the screen.
			if (alternateResult == null || StringImpl.equals(alternateResult, ""))
			{
				// Determine whether we should save the default streaming/remote clients.  In this
				// case, we will only save them if there is only one valid client above the detected client.
				// For example:
				//   1.  If the client detected was ICA and the valid clients to detect were AUTO and ICA
				//   2.  If the client detected was RADE and the valid clients to detect were FILE and RADE
				//
				// The purpose of this is to determine if the user only cares about one specific client above
				// the "detected client"  If they didn't disable all the clients higher than the detected one, 
				// then we don't want to just leave the given higher one as the default.  If the client detected
				// above was higher than the one they listed then we may or may not save the default depending how
				// we are invoked.  Currently we only save the default if "KeepSameClient" is true.
				//

				java.util.List steamingClientsToDetect = sWizardInfo.getStreamingClientsToDetect();
				// An empty or null detect list means that client kind was not requested. The
				// result held in the wizard state is used in place of the posted value.
				java.util.List remoteClientsToDetect = sWizardInfo.getRemoteClientsToDetect();
				bool streamingClientsSpecified = false;
				bool remoteClientsSpecified = false;
				if (steamingClientsToDetect != null && !steamingClientsToDetect.isEmpty())
					streamingClientsSpecified = true;
				if (remoteClientsToDetect != null && !remoteClientsToDetect.isEmpty())
					remoteClientsSpecified = true;

				// First reset the client list if they weren't set
				if (!streamingClientsSpecified)
					streamingClient = (sWizardInfo.getStreamingClientResult() != null)?sWizardInfo.getStreamingClientResult().ToString():"";
				if (!remoteClientsSpecified)
					remoteClient = (sWizardInfo.getRemoteClientResult() != null)?sWizardInfo.getRemoteClientResult().ToString():"";

				//check if KeepSameClient flag is set
				if (sWizardInfo.isKeepSameClient())
				{
					//check if only one client (whether detected or valid) is displayed
					com.obrotro.wi.clientdetect.type.ClientType singleClientPassedToWizard = getSingleClientPassedToWizard(sWizardInfo);
					//check, if forced client flag is set
					bool forced = java.lang.Boolean.TRUE.Equals(wiContext.getUserPreferences().getForcedClient());
					// A single requested client is saved as the remote client even when detection
					// found something else. It is marked auto-detected only when the user has not
					// forced a client.
					if (singleClientPassedToWizard != null) // only one client ("valid" client)
					{

						com.obrotro.wi.clientdetect.Client remote = com.obrotro.wi.clientdetect.Client.getClientFromString(remoteClient); 
						//check if the detected client is same as the valid client
						if (remote != null && remote.getClientType().Equals(singleClientPassedToWizard))
						{
							remote.setAutoDetected(!forced);
							remoteClient = remote.ToString();
						} 
						else
						{
							//create new Client
							com.obrotro.wi.clientdetect.Client newClient = new com.obrotro.wi.clientdetect.Client(singleClientPassedToWizard);
							newClient.setAutoDetected(!forced);
							remoteClient = newClient.ToString();
						}
					}
				}

			}

			// Record the result in the Wizard internal input/output holder back in the session
			sWizardInfo.setDetectionResult(remoteClient, streamingClient, alternateResult, rdpClassID, icoStatusResult);

			// Record the Client Detection result in the host environment server's session (not UserContext)
			saveClientDetectionResult(wiContext, remoteClient, streamingClient, alternateResult, rdpClassID, icoStatusResult);

			// Record the result in the UserPreferences (not in host env session)
			if (alternateResult == null || StringImpl.equals(alternateResult, ""))
				updateUserPrefs(wiContext, sWizardInfo, userContext);
		}

		/// <summary>
		/// Returns the one requested remote client type, or null when the list holds any other
		/// number of entries or a non-ClientType. A null list also gives null.
		/// </summary>
		private static com.obrotro.wi.clientdetect.type.ClientType getSingleClientPassedToWizard(com.obrotro.wi.clientdetect.ClientDetectionWizardState sWizardInfo)
		{
			com.obrotro.wi.clientdetect.type.ClientType result = null;
			java.util.List clients = sWizardInfo.getRemoteClientsToDetect();
			if (clients != null && clients.size() == 1)
			{
				object firstClient = clients.get(0);
				if (firstClient is com.obrotro.wi.clientdetect.type.ClientType)
					result = (com.obrotro.wi.clientdetect.type.ClientType)firstClient;
			}
			return result;
		}

		/// <summary>
		/// Writes to the host session state, not to UserContext. Every key is overwritten on each
		/// call, so stale values from an earlier run do not survive.
		/// </summary>
		private static void saveClientDetectionResult(WIContext wiContext, string remoteClient, string streamingClient, string alternateResult, string rdpClassID, string icoStatus)
		{
			java.util.Map map = wiContext.getUserEnvironmentAdaptor ().getClientSessionState();

			// put the streaming client
			map.put("remoteClientDetected", remoteClient);
			map.put("streamingClientDetected", streamingClient);
			map.put("alternateResult", alternateResult);
			map.put("icoStatus", icoStatus);

			// Save the RDP client pref if we have one.  Note that we do not want to save a wizard result of (RDP) without rdpClassID
			// because doing so will cause the RDP download to fail later on.
			if (com.obrotro.wi.clientdetect.WizardUtil.isValidRdpClassId ( rdpClassID))
				map.put("rdpClassId", rdpClassID);
			else
				map.remove("rdpClassId");
		}

		/// <summary>
		/// This method will update the user preferences for the wizard result.  It will only save it if the clientType
		/// was a remote client because we don't want to record the detected result as their saved default remote access (HDX) client.
		/// </summary>
		private static void updateUserPrefs(WIContext wiContext, com.obrotro.wi.clientdetect.ClientDetectionWizardState sWizardInfo, com.obrotro.wing.webpn.UserContext userContext)
		{
			// Create a new UserPreferences object so we don't save other settings the user has not explicitly saved
			UserPreferences upc = pageutils.Include.getRawUserPrefs ( wiContext.getUserEnvironmentAdaptor ());

			// If we are making a determination about remote access
			if ( sWizardInfo.hasRemoteClientResult ())
			{
				setClientType ( wiContext, upc, sWizardInfo.getRemoteClientResult ());
			}
			// Otherwise check if the user type prefers a certain client
			else
			{
				com.obrotro.wi.clientdetect.type.ClientType remoteClientType;
				remoteClientType = com.obrotro.wi.pageutils.clientdetection.DetectionUtils.getPreferredRemoteClientType ( wiContext);
				// With no remote result and no preferred type, preferences are saved unchanged.
				if ( remoteClientType != null)
				{
					com.obrotro.wi.clientdetect.Client client = new com.obrotro.wi.clientdetect.Client (remoteClientType );
					client.setAutoDetected ( true);
					setClientType ( wiContext, upc, client);
				}
			}

			// Save the content in the writeableUserPrefs object either in the UserContext if logged in or UserEnvironmentAdaptor if not
			// Note that we do not want to save another type of access besides remote access, just in case
			// they don't have any access available.  Then it is too late to tell them.
			if ( userContext != null)
			{
				pageutils.Include.saveUserPrefs ( upc, wiContext, userContext);
			}
			else
			{
				pageutils.Include.saveUserPrefsPreLogin ( upc,  wiContext);
			}
		}

		private static void setClientType(WIContext wiContext, UserPreferences writeableUserPrefs, com.obrotro.wi.clientdetect.Client client)
		{
			// A client is written only if its MPS type is enabled in deployment, or it is JAVA
			// while manual or automatic Java fallback is on. Otherwise the preferences are left as
			// they were.
			if (client != null)
			{
				ClientDeploymentConfiguration clientDeploymentConfiguration = wiContext.getConfiguration ().getClientDeploymentConfiguration();
				com.obrotro.wi.types.MPSClientType mpsClientType = client.getClientType().getMPSClientType ();
				if ( mpsClientType != null)
				{
					if (clientDeploymentConfiguration.isEnabledClient(mpsClientType) || com.obrotro.wi.types.MPSClientType.JAVA.Equals(mpsClientType) && (pageutils.clientdetection.DetectionUtils.isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.MANUAL) || pageutils.clientdetection.DetectionUtils.isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.AUTO)))
					{
						writeableUserPrefs.setClientType ( mpsClientType);
						writeableUserPrefs.setForcedClient(new java.lang.Boolean(!client.isAutoDetected ()));
					}
				}
			}
		}

		/// <summary>
		/// Get the error from the alternateResult.  The alternateResult should be in the form:
		/// "Error:" + errorKey () where errorKey is the second element of the array in fullErrors
		/// </summary>
		/// <returns>the error or null if not found in form given</returns>
		private static string getErrorFromString(string alternateResult)
		{
			string result = null;
			// Skips the "Error" prefix and one more character, the ':'. For example,
			// "Error:UnsupportedOS" gives "UnsupportedOS". Exactly "Error" gives null, and
			// "Error:" gives "".
			if (alternateResult != null && StringImpl.indexOf ( alternateResult, "Error") != - 1 && StringImpl.length ( alternateResult) > StringImpl.length ( "Error"))
			{
				result = StringImpl.substring( alternateResult, StringImpl.length ( "Error") + 1);
			}

			return result;
		}

		/// <summary>
		/// getFeedbackForError - Generate the feedback for a Client Detection Error.
		/// Also log the error using an appropriate client detection Event ID.
		/// Note that this can also be used to ensure the proper behavior for an user action that we don't know about.
		/// </summary>
		/// <param name="alternateResult">The error that gets parsed</param>
		/// <returns></returns>
		private static FeedbackMessage getFeedbackForError(WIContext wiContext, String alternateResult)
		{
			FeedbackMessage result = null;
			String error;
			error = getErrorFromString(alternateResult);
			// An empty or null error key produces no feedback and no log entry, so the caller's
			// message stays empty.
			if (!com.obrotro.wing.util.Strings.isEmpty(error))
			{
				// Log the error for the alernate Result
				String logEventId = wiContext.log( MessageType.ERROR, error);

				// Generate the appropriate error message
				if (StringImpl.equals("NoClientToDetect", error))
					result = new FeedbackMessage ( MessageType.ERROR, "WizardNoClientError", (string[])null, logEventId, (string)null);
				else
					result = new FeedbackMessage ( MessageType.ERROR, "WizardError", (string[])null, logEventId, (string)null);
			}

			return result;
		}

		/// <summary>
		/// True only for a client equal to a freshly built RADE client. How equality is decided
		/// depends on Client.Equals.
		/// </summary>
		private static bool isRadeClientPreferred(com.obrotro.wi.clientdetect.Client streamingClient)
		{
			bool result = false;
			if (streamingClient != null && streamingClient.Equals(new Client(com.obrotro.wi.clientdetect.type.ClientType.RADE)))
			{
				result = true;
			}

			return result;
		}

		private static bool isRemoteClientPreferred(com.obrotro.wi.clientdetect.type.ClientType preferredClientType, com.obrotro.wi.clientdetect.Client remoteClient)
		{
			bool result;
			if (preferredClientType == null || remoteClient == null)
				result = false;
			else
				result = preferredClientType == remoteClient.getClientType() && remoteClient.isAutoDetected() && !remoteClient.isUpgradeable();

			return result;
		}

		/// <summary>
		/// generateFeedback - Create an appropriate feedback message for any situation we can imagine in the client detection wizard.
		///
		/// Use this function to decide what feedback, if any, should be shown to the user after they have used the
		/// Client Detection Wizard feature.  This function determines what message should be shown to the user depending
		/// on how the Client Detection wizard was invoked and what the end result is.  In this is a case where we need to
		/// show an error message, for example, we don't use this function but instead use a special function for errors.
		/// </summary>
		/// <param name="skipped">Whether the user Skipped the Client Detection page</param>
		/// <returns></returns>
		private static FeedbackMessage generateFeedback(WIContext wiContext, bool skipped)
		{
			FeedbackMessage result = null;
			ClientDetectionWizardState wizardState = pageutils.Include.getWizardState ( wiContext);

			// Newly discovered clients from the wizard scan
			Client newRemoteClient = wizardState.getRemoteClientResult();
			Client newStreamingClient = wizardState.getStreamingClientResult();

			// Old user preferences about the client
			Client oldRemoteClient = wizardState.getOldRemoteClientResult();
			Client oldStreamingClient = wizardState.getOldStreamingClientResult();

			// Native messages will have higher priority than streaming messages for feedback
			// Remote access feedback
			if (wizardState.getInvokedFromToolbar())
			{
				bool createMessage = false;

				// If the user chose to skip Client Detection in the Toolbar, then they can't have chosen to
				// see the wizard, so there's no need for feedback
				if (!skipped)
				{
					// Do we have streaming access, but no native access?
					if (DetectionUtils.getStreamingAccessPresent(wiContext) && ! DetectionUtils.getRemoteAccessPresent(wiContext))
					{
						// Did the user select a new client based on what we detected?  If no clients are newly discovered,
						// and the result is the same as it was before then the user clicked OK directly
						createMessage = newStreamingClient != null && newStreamingClient.Equals ( oldStreamingClient) && isRadeClientPreferred(newStreamingClient);
					}
					else // Everything else uses remote access, other than PDAs.  PDAs will use HDX for file download on the native path
					{
						com.obrotro.wi.clientdetect.type.ClientType preferredClientType = DetectionUtils.getPreferredRemoteClientType(wiContext);
						// Did the user select a new client based on what we detected?  If no clients are newly discovered,
						// and the result is the same as it was before then the user clicked OK directly
						createMessage = newRemoteClient != null && newRemoteClient.Equals(oldRemoteClient) && isRemoteClientPreferred(preferredClientType, newRemoteClient);
					}

					// Only create a message if the user were using the defaults (ie you didn't intend to change any settings)
					if (createMessage)
						result = new FeedbackMessage( MessageType.INFORMATION, "PreferredClientDetected");
				}
			}

			if (result == null)
			{
				if (wizardState.getInvokedAtLogin() || wizardState.getInvokedFromToolbar())
				{
					if (newRemoteClient == null && newStreamingClient == null) 
					{
						result = new FeedbackMessage(MessageType.WARNING, "NoUsableClientDetected");
					}
					else
					{
						// Show a message indicating that a client has been automatically detected
						// and that the user will be taken to their menu screen.
						bool hasUserForcedClient = java.lang.Boolean.TRUE.Equals(wiContext.getUserPreferences().getForcedClient());

						if (!skipped)
						{
							if (hasUserForcedClient)
							{
								result = new FeedbackMessage(MessageType.SUCCESS, "UsableClientForced");
							}
							else
							{
								result = new FeedbackMessage(MessageType.SUCCESS, "UsableClientDetected");
							}
						}
					}
				}
				else if (wizardState.getMode() == Mode.ADVANCED && !skipped)
				{
					result = new FeedbackMessage(MessageType.SUCCESS, "SettingsSaved");
				}
			}

			// This check runs last and overrides any earlier message whenever manual Java fallback
			// produced a Java remote client.
			if ( !skipped && pageutils.clientdetection.DetectionUtils.isJavaFallbackModeEnabled ( wiContext, JavaFallbackMode.MANUAL) &&  wizardState.getRemoteClientResult() != null && com.obrotro.wi.clientdetect.type.ClientType.JAVA.Equals ( wizardState.getRemoteClientResult().getClientType()))
			{
				result = new FeedbackMessage(MessageType.INFORMATION, "AlwaysUseJavaClient");
			}

			return result;
		}

		/// <summary>
		/// isValidAlternateResult - Confirm that a given value for alternateResult is valid based on the known values that could be passed
		/// to Outputs.  Note that it can either be a known single error generated by this program or one that is passed by the Native Client.
		/// </summary>
		/// <param name="alternateResult">The alternate result to check</param>
		/// <returns></returns>
		private static bool isValidAlternateResult(string alternateResult)
		{
			bool result;
			if (alternateResult == null)
				result = true;
			else
				result = StringImpl.equalsIgnoreCase(alternateResult, "Logout") || StringImpl.equalsIgnoreCase(alternateResult, "Skipped") || StringImpl.equalsIgnoreCase(alternateResult, "SessionExpired") || StringImpl.equalsIgnoreCase(alternateResult, "Error:" + "InvalidRedirectUrl") || StringImpl.equalsIgnoreCase(alternateResult, "Error:" + "UnsupportedOS") || StringImpl.equalsIgnoreCase(alternateResult, "Error:" + "NoClientToDetect");

			return result;
		}
	} // end page
} // end package
