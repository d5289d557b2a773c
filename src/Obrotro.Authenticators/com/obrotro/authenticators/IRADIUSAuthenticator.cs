/*
 * Turns one authentication string into a RADIUS result string.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.authenticators
{
    [JavaInterface]
    public interface IRADIUSAuthenticator
    {
        string authenticate(string authData);
    }
}
