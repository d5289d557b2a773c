/*
 * Declares a factory that returns a question-based context for a URL, username, domain and account
 * task, and may throw any of three declared checked exceptions.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.accountselfservice
{
	[JavaInterface]
	public interface ContextFactory
	{
		[JavaThrownExceptions("3;com/obrotro/wi/accountselfservice/UserLockedOutException;com/obrotro/wi/accountselfservice/TaskDeniedException;com/obrotro/wi/util/ServiceCommunicationException;")]
		QuestionBasedContext getQuestionBasedContext(System.String url, System.String username, System.String domain, AccountTask task);
	}
}
