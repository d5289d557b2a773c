using com.ms.vjsharp.cor;

namespace com.obrotro.authenticators
{
    [JavaInterface]
    public interface ISecurIDAuthenticator
    {
        /// <summary>
        /// Result strings; other return values come from the implementation.
        /// </summary>
        public const string RET_SUCCESS = "SUCCESS";
        public const string RET_FAILED = "FAILED";

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        string Authenticate(string username, string passcode);

        string ChangePIN(string pin);

        string NextTokencode(string nextcode);

        string GetSystemPIN();

        void Dispose();
    }
}
