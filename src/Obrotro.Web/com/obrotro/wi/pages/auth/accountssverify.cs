/*
 * Checks that the user may perform the self-service task. It reads the access token and task from
 * the authentication state parameters and asks the ContextFactory for a QuestionBasedContext at
 * the configured service base URL. On success it stores the context as AccountSSContext and
 * redirects to the next queued page. Missing parameters end in SelfServiceNotAllowed.
 */
using System;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.util;
using com.obrotro.wing.util;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.accountselfservice;
using com.obrotro.wi.config;
using com.obrotro.wing;

namespace com.obrotro.wi.pages.auth
{
	public class AccountSSVerify:AbstractAccountSSLayout
	{
		public AccountSSEntryPageControl viewControl;

		public AccountSSVerify(WIContext wiContext):base(wiContext, false, false)
		{
			viewControl = new AccountSSEntryPageControl();
			getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
		}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		public override ActionState performInternal()
		{
			// get context
			String serviceBaseUrl = wiContext.getConfiguration().getAccountSelfServiceConfiguration().getServiceBaseURL();

			// get values
			java.util.HashMap parameters = (java.util.HashMap) Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();
			com.obrotro.authentication.tokens.UserDomainPasswordCredentials udpCreds = (com.obrotro.authentication.tokens.UserDomainPasswordCredentials) parameters.get("AccessToken");
			AccountTask task = (AccountTask) parameters.get("task");

			// params passed
			if (udpCreds != null && task != null)
			{
				try
				{
					// get question based context for the user
					com.obrotro.wi.accountselfservice.ContextFactory contextFactory = wiContext.getUtils().getAccountSSContextFactory();
					QuestionBasedContext context = contextFactory.getQuestionBasedContext(serviceBaseUrl, udpCreds.getUser(), udpCreds.getDomain(), task);
					// The unlock page later reads this entry to confirm the user answered the
					// questions.
					parameters.put("AccountSSContext", context);
					Authentication.redirectToNextAuthPage(wiContext);
					return new ActionState(false);
				}
				catch (ServiceCommunicationException svcEx)
				{
					// Service failures show SelfServiceNotAllowed2 with the service's own message
					// key and arguments as detail.
					return new ActionState(new StatusMessage(MessageType.ERROR, "SelfServiceNotAllowed2", null, svcEx.getMessageKey(), svcEx.getMessageArguments()));
				}
				catch (UserLockedOutException)
				{
					return new ActionState(new StatusMessage("SelfServiceLockedOut"));
				}
				catch (TaskDeniedException)
				{
					// Pages go in head-first, so the user page runs next with the error and its
					// successful post leads back here to retry.
					Authentication.addPageToQueueHead(wiContext, "account_ss_verify", parameters);
					parameters.put("ErrorMessage", "MistypedCredentialsOrNotAllowed");
					Authentication.addPageToQueueHead(wiContext, "account_ss_user", parameters);
					Authentication.redirectToNextAuthPage(wiContext);
					return new ActionState(false);
				}
			}
			return new ActionState(new StatusMessage("SelfServiceNotAllowed"));
		}

		// ---------------------------------------------------------------------------------------------
		public override String getBrowserPageTitleKey()
		{
			String retVal = null;
			return retVal;
		}
	}
}
