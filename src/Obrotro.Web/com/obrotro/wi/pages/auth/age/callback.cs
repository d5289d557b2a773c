/*
 * Runs when AGE hands the user back. Only for an AGAuthPoint, it asks the authentication service
 * at the configured URL for access info using the session id, user name and domain from the
 * authentication state parameters. It then records the AGE state with its access conditions. Next
 * it either queues agepassword at the head and redirects, or forwards to the next auth page.
 * Service errors are logged and, like any other auth point, end with an abandoned session and a
 * 401.
 */
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.types;

namespace com.obrotro.wi.pages.auth.age
{
	public class Callback:StandardPage
	{
		public Callback(WIContext wiContext):base(wiContext)
		{}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		public override bool performImp()
		{
			WebAbstraction web = getWebAbstraction();

			// get page parameters
			java.util.Map parameters = (java.util.Map) Authentication.getAuthenticationState(web).getParameters();

			// If using AGE auth point then retrieve the Access Conditions token from OPSEC app.
			AuthPoint authPoint = wiContext.getConfiguration().getAuthenticationConfiguration().getAuthPoint();
			if (authPoint != null && authPoint is AGAuthPoint)
			{
				try
				{
					com.obrotro.wi.authservice.ASClient asClient = wiContext.getUtils().getASClientFactory().getASClient(((AGAuthPoint) authPoint).getAGAuthenticationServiceUrl());
					string sessionId = (string) parameters.get("AGESessionId");
					com.obrotro.wi.authservice.AccessInfo accessInfo = asClient.getAccessInfo(sessionId, (string) parameters.get("username"), (string) parameters.get("domain"));

					// record AGE state as neccessary
					AGEUtilities.recordAGEState(wiContext, AGEAccessMode.fromString(accessInfo.getAccessMode()), accessInfo.getClientIPAddress(), accessInfo.getClientName(), sessionId, new AccessConditions(sessionId, accessInfo.getAccessConditions(), accessInfo.getFarmName(), accessInfo.getFarmID()));

					// add prompt for password card if appropriate
					if (((AGAuthPoint) authPoint).isPromptPasswordEnabled())
					{
						// Queued at the head so the password card comes before any page already
						// waiting in the queue.
						Authentication.addPageToQueueHead(wiContext, "agepassword", parameters);
						Authentication.redirectToNextAuthPage(wiContext);
						return false;
					}
					// continue on auth journey
					Authentication.forwardToNextAuthPage(wiContext);
					return false;
				}
				catch (com.obrotro.wi.authservice.ASCommunicationException asce)
				{
					// Only these two service exceptions are caught; after logging, both fall
					// through to the shared 401 response below.
					wiContext.log(MessageType.ERROR, asce.getMessageKey(), asce.getMessageArguments());
				}
				catch (com.obrotro.wi.authservice.ASOperationFailedException asofe)
				{
					wiContext.log(MessageType.ERROR, asofe.getMessageKey(), asofe.getMessageArguments());
				}
			}

			// abandon session as there was a security related exception
			web.abandonSession();
			// Reached after a caught service error or when the auth point is missing or not an
			// AGAuthPoint.
			web.setResponseStatus(WebAbstraction.SC_UNAUTHORIZED);
			web.writeToResponse(wiContext.getString("AGEAuthenticationError"));
			return false;
		}
	}
}
