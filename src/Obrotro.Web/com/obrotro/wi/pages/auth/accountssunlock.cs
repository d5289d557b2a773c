/*
 * Ends the self-service account unlock flow. A plain GET unlocks the account through the
 * QuestionBasedContext and task stored in the authentication state parameters, then shows a
 * confirmation page and expires the auth cookie. Posting that page redirects back here with
 * CTX_EndSelfService, and that GET returns an empty status message.
 */
using com.obrotro.wi.mvc;
using com.obrotro.wi.accountselfservice;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.util;
using com.obrotro.wi.controls;
using com.obrotro.wi.config;
using com.obrotro.wing;

namespace com.obrotro.wi.pages.auth
{
	public class AccountSSUnlock:AbstractAccountSSLayout
	{
		public AccountSSUnlock(WIContext wiContext):base(wiContext, true, false)
		{}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		public override ActionState performInternal()
		{
			WebAbstraction web = getWebAbstraction();
			ActionState ret;

			// If the EndSelfService request parameter is found switch ss login off
			if (web.isGetRequest() && web.getQueryStringParameter("CTX_EndSelfService") != null)
				ret = new ActionState(new StatusMessage((MessageType) null, ""));

				// Redirect to end self service
			else if (web.isPostRequest())
			{
				// Redirecting turns the confirmation form's submit into the CTX_EndSelfService GET
				// branch above.
				web.clientRedirectToUrl(Constants.PAGE_ACCOUNT_SS_UNLOCK + "?" + "CTX_EndSelfService" + "=" + "On");
				ret = new ActionState(false);
			}

				// Attempt to unlock users account
			else
			{
				java.util.Map parameters = (java.util.Map) Authentication.getAuthenticationState(web).getParameters();
				QuestionBasedContext context = (QuestionBasedContext) parameters.get("AccountSSContext");
				AccountTask task = (AccountTask) parameters.get("task");
				// The user must already have passed the question step, and the stored task must be
				// ACCOUNT_UNLOCK, or the page refuses to act.
				if (context == null || task == null || !context.isUserAuthenticated() || task != AccountTask.ACCOUNT_UNLOCK)
				{
					ret = new ActionState(new StatusMessage("SelfServiceNotAllowed"));
				}
				else
				{
					try
					{
						context.unlockAccount();
					}
					catch (ServiceCommunicationException scex)
					{
						ret = new ActionState(new StatusMessage(MessageType.ERROR, "SelfServiceNotAllowed2", null, scex.getMessageKey(), scex.getMessageArguments()));
						return ret;
					}
					catch (TaskDeniedException)
					{
						ret = new ActionState(new StatusMessage("AccountUnlockFailed"));
						return ret;
					}

					welcomeControl.setTitle(wiContext.getString(getPageTitleKey()));
					layoutControl.formAction = "postback";
					// The cookie is expired only after a successful unlock; both failure returns
					// leave it in place.
					expireAuthCookie();
					ret = new ActionState(true);
				}
			}
			return ret;
		}
	}
}
