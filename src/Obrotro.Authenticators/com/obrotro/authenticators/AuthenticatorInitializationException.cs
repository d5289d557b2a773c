/*
 * Exception that keeps its message key both as the base exception message and in a field, so
 * getMessageKey returns it unchanged.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authenticators
{
    public class AuthenticatorInitializationException : java.lang.Exception
    {
        private string messageKey;

        public AuthenticatorInitializationException(string messageKey) : base(messageKey)
        {
            this.messageKey = messageKey;
        }

        public virtual string getMessageKey()
        {
            return messageKey;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual Object MemberwiseClone()
        {
            // Passes this to ObjectImpl.clone before returning the shallow copy.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
