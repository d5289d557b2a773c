/*
 * Produces the 16-byte random request authenticator that PacketImpl.getWireData writes into each
 * request header and also uses for password hiding and reply checking. Calls are serialized, so
 * one thread at a time uses the shared generator.
 */
using System;
using System.Text;

namespace com.obrotro.radius.impl
{
    using System;
    using System.Security.Cryptography;

    public class AuthenticatorGenerator
    {
        private static System.Security.Cryptography.RNGCryptoServiceProvider m_rng = new System.Security.Cryptography.RNGCryptoServiceProvider();

        private AuthenticatorGenerator()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static sbyte[] generate()
        {
            lock (typeof(com.obrotro.radius.impl.AuthenticatorGenerator))
            {
                var randomBytes = new byte[16];
                m_rng.GetBytes(randomBytes);
                var authenticator = new sbyte[16];
                // BlockCopy copies raw bytes, so each random byte keeps its bit pattern as a
                // signed value.
                Buffer.BlockCopy(randomBytes, 0, authenticator, 0, randomBytes.Length);
                return authenticator;
            }
        }
    }
}
