/*
 * Declares a client contract with two operations, reading access information and logging out a
 * session, both keyed by the same session ID, username and domain.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.authservice
{
	[JavaInterface]
	public interface ASClient
	{
		/// <summary>
		/// Both operations declare the same two checked exceptions.
		/// </summary>
		[JavaThrownExceptions("2;com/obrotro/wi/authservice/ASCommunicationException;com/obrotro/wi/authservice/ASOperationFailedException;")]
		AccessInfo getAccessInfo(System.String sessionID, System.String username, System.String domain);
		
		[JavaThrownExceptions("2;com/obrotro/wi/authservice/ASCommunicationException;com/obrotro/wi/authservice/ASOperationFailedException;")]
		void  logoutSession(System.String sessionID, System.String username, System.String domain);
	}
}
