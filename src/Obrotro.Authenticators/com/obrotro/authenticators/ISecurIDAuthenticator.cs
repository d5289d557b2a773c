using com.ms.vjsharp.cor;

namespace com.obrotro.authenticators
{
    [JavaInterface]
    public interface ISecurIDAuthenticator
    {
        // The result strings (RET_SUCCESS, RET_FAILED, ...) are constants of SecurIDAuthenticator:
        // an interface can't hold them here.

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        string Authenticate(string username, string passcode);

        string ChangePIN(string pin);

        string NextTokencode(string nextcode);

        string GetSystemPIN();

        void Dispose();
    }
}
