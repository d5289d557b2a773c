/*
 * Extends the SecurID authenticator contract with a password store keyed by user name, set and
 * read per user.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.authenticators
{
    [JavaInterfaces("1;com/obrotro/authenticators/ISecurIDAuthenticator;")]
    [JavaInterface]
    public interface IPasswordCachingSecurIDAuthenticator : com.obrotro.authenticators.ISecurIDAuthenticator
    {
        string getPassword(string user);

        void setPassword(string user, string password);
    }
}
