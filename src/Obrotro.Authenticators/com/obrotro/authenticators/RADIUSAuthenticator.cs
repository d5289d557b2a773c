/*
 * Sends one fixed user's credential to a RADIUS server through a RadiusClient and maps the reply
 * to a result string. Each authenticate call sends an Access-Request inside a session, opening one
 * only if none is held. A challenge carrying a Reply-Message returns that text and keeps the
 * session for the answer; every other outcome drops it, so the next call starts fresh.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authenticators
{
    [JavaInterfaces("1;com/obrotro/authenticators/IRADIUSAuthenticator;")]
    public class RADIUSAuthenticator : IRADIUSAuthenticator
    {
        /// <summary>
        /// Fixed results; a challenge returns the server's message text instead of any of these.
        /// </summary>
        public static string RET_SUCCESS = "SUCCESS";

        public static string RET_FAILED = "FAILED";

        public static string RET_INVALID = "INVALID";

        private string username = null;

        private com.obrotro.radius.RadiusClient client = null;

        /// <summary>
        /// Set between calls only after a challenge; null makes the next request open a new
        /// session.
        /// </summary>
        private com.obrotro.radius.RadiusSession session = null;

        [JavaFlags(4)]
        public RADIUSAuthenticator(string username, com.obrotro.radius.RadiusClient client)
        {
            this.username = null;
            this.client = null;
            session = null;
            this.username = username;
            this.client = client;
            session = null;
        }

        public virtual string authenticate(string authData)
        {
            if (client == null)
            {
                session = null;
                return RET_FAILED;
            }
            if (username == null || username.Length < 1 || authData == null || authData.Length < 1)
            {
                session = null;
                return RET_INVALID;
            }
            if (session == null)
                session = client.createSession();
            // Code 1 is Access-Request; authData goes in as the password, so the same call sends a
            // first password or a challenge answer.
            com.obrotro.radius.RadiusPacket radiusPacket = client.createPacket((sbyte)1);
            radiusPacket.setUserName(username);
            radiusPacket.setUserPassword(authData);
            com.obrotro.radius.RadiusPacket radiusPacket2 = null;
            try
            {
                radiusPacket2 = session.send(radiusPacket);
            }
            catch (java.io.IOException)
            {
                // An I/O failure is handled like no reply and ends as RET_FAILED.
                radiusPacket2 = null;
            }
            if (radiusPacket2 == null)
            {
                session = null;
                return RET_FAILED;
            }
            // Reply codes: 2 is Access-Accept, 3 Access-Reject, 11 Access-Challenge.
            if (radiusPacket2.getCode() == 2)
            {
                session = null;
                return RET_SUCCESS;
            }
            if (radiusPacket2.getCode() == 3)
            {
                session = null;
                return RET_INVALID;
            }
            if (radiusPacket2.getCode() == 11)
            {
                // Attribute 18 is Reply-Message; a challenge without it fails and drops the
                // session.
                string stringAttribute = radiusPacket2.getStringAttribute((sbyte)18);
                if (stringAttribute == null)
                {
                    session = null;
                    return RET_FAILED;
                }
                // The session stays set, so the next authenticate call answers within it.
                return stringAttribute;
            }
            session = null;
            return RET_FAILED;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
