/*
 * Declares a factory that returns an ASClient for a given URL and declares one checked exception.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.authservice
{
	[JavaInterface]
	public interface ASClientFactory
	{
		[JavaThrownExceptions("1;com/obrotro/wi/authservice/ASCommunicationException;")]
		ASClient getASClient(System.String url);
	}
}
