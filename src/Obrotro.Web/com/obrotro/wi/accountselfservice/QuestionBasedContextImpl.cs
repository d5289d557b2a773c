using System;
using com.obrotro.wi.util;
using com.obrotro.wi.accountselfservice.generated;


namespace com.obrotro.wi.accountselfservice
{
	/// <summary> The question-based context over the password-manager self-service web services
	/// below the service base URL: AuthSvc authenticates the user by the security questions for
	/// the task, PwdResetSvc then unlocks the account or resets its password, and KeyRecoverySvc
	/// recovers the user's key (UKR_NAME) after a reset. The services keep the state of the
	/// authentication under the ticket handed out when the context is opened.
	/// </summary>
	public class QuestionBasedContextImpl:QuestionBasedContext
	{
		private System.String serviceBaseUrl;
		
		/// <summary> The ticket of this authentication at the services.</summary>
		private System.String authToken;
		
		/// <summary> The text of the current question, once fetched.</summary>
		private System.String questionText;
		
		/// <summary> Opens the question-based authentication of the user for the task; the first
		/// question is current.
		/// </summary>
		/// <throws>  UserLockedOutException the user is locked out of self service </throws>
		/// <throws>  TaskDeniedException unknown user or domain, or the task is not configured for the user </throws>
		/// <throws>  ServiceCommunicationException </throws>
		public QuestionBasedContextImpl(System.String serviceBaseUrl, System.String username, System.String domain, AccountTask task)
		{
			this.serviceBaseUrl = serviceBaseUrl;
			AuthSvc authSvc = new AuthSvc();
			authSvc.Url = getServiceUrl(AUTH_SVC);
			QBAuthenticationInfo info;
			try
			{
				info = authSvc.StartQBAuthentication(username, domain, task.ToString());
			}
			catch (System.Exception e)
			{
				throw SoapFaultConverter.convert(e, authSvc.Url);
			}
			this.username = username;
			this.domain = domain;
			this.authToken = info.AuthToken;
			this.questionCount = info.QuestionCount;
			this.questionIdx = 1;
			this.bMaskAnswerFields = info.MaskAnswers;
			this.bRequireAnswerConfirmation = info.ConfirmAnswers;
		}
		
		private System.String getServiceUrl(System.String service)
		{
			if (serviceBaseUrl == null)
			{
				return null;
			}
			return serviceBaseUrl.EndsWith("/") ? serviceBaseUrl + service : serviceBaseUrl + "/" + service;
		}
		
		public override System.String getCurrentQuestionText()
		{
			if (questionText == null)
			{
				AuthSvc authSvc = new AuthSvc();
				authSvc.Url = getServiceUrl(AUTH_SVC);
				try
				{
					questionText = authSvc.GetQuestion(authToken, questionIdx);
				}
				catch (System.Exception e)
				{
					throw SoapFaultConverter.convert(e, authSvc.Url);
				}
			}
			return questionText;
		}
		
		/// <summary> A right answer moves on to the next question, or authenticates the user after
		/// the last one; a wrong one leaves the question current.
		/// </summary>
		public override void  answerCurrentQuestion(System.String answerText)
		{
			AuthSvc authSvc = new AuthSvc();
			authSvc.Url = getServiceUrl(AUTH_SVC);
			bool authenticated;
			try
			{
				authenticated = authSvc.AnswerQuestion(authToken, questionIdx, answerText);
			}
			catch (System.Exception e)
			{
				throw SoapFaultConverter.convert(e, authSvc.Url);
			}
			if (authenticated)
			{
				this.isAuthenticated = true;
			}
			else
			{
				questionIdx++;
				questionText = null;
			}
		}
		
		public override void  unlockAccount()
		{
			PwdResetSvc pwdResetSvc = new PwdResetSvc();
			pwdResetSvc.Url = getServiceUrl(PWD_RESET_SVC);
			try
			{
				pwdResetSvc.UnlockAccount(authToken);
			}
			catch (System.Exception e)
			{
				throw SoapFaultConverter.convert(e, pwdResetSvc.Url);
			}
		}
		
		/// <summary> Resets the password, then recovers the user's key with it; a user not
		/// registered for key recovery has no key to recover.
		/// </summary>
		public override void  resetPassword(System.String newPassword)
		{
			PwdResetSvc pwdResetSvc = new PwdResetSvc();
			pwdResetSvc.Url = getServiceUrl(PWD_RESET_SVC);
			try
			{
				pwdResetSvc.ResetPassword(authToken, newPassword);
			}
			catch (System.Exception e)
			{
				throw SoapFaultConverter.convert(e, pwdResetSvc.Url);
			}
			KeyRecoverySvc keyRecoverySvc = new KeyRecoverySvc();
			keyRecoverySvc.Url = getServiceUrl(KEY_RECOVERY_SVC);
			try
			{
				keyRecoverySvc.RecoverKey(authToken, UKR_NAME);
			}
			catch (System.Exception e)
			{
				WIException converted = SoapFaultConverter.convert(e, keyRecoverySvc.Url);
				if (!(converted is UKRNotRegisteredException))
				{
					throw converted;
				}
			}
		}
	}
}
