/*
 * Checks a user's passcode with domain and client id, returning a result string or throwing
 * AuthenticatorInitializationException.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.authenticators
{
    [JavaInterface]
    public interface ISafewordAuthenticator
    {
        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        string Authenticate(string username, string domain, string passcode, string clientId);
    }
}
