/*
 * Stores and returns a password per user name; both calls declare
 * AuthenticatorInitializationException, so callers must handle it either way.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.authenticators
{
    [JavaInterface]
    public interface PasswordCache
    {
        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        void setPassword(string user, string password);

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        string getPassword(string user);
    }
}
