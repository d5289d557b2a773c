using System;


namespace com.obrotro.wi.accountselfservice
{
	/// <summary> Opens question-based contexts at the password-manager self-service web services
	/// (QuestionBasedContextImpl).
	/// </summary>
	public class ContextFactoryImpl : ContextFactory
	{
		public virtual QuestionBasedContext getQuestionBasedContext(System.String url, System.String username, System.String domain, AccountTask task)
		{
			return new QuestionBasedContextImpl(url, username, domain, task);
		}
	}
}
