using System;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.pages.auth.age.types;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.auth.age
{
    public partial class SSO
    {
        /// <summary>
        /// The user's credentials from the gateway's answer: a UPN ("user@domain") or a user and
        /// domain, with the password the gateway passed (empty when the site asks for it itself
        /// or the user logged on with a smart card). No user name gives no token.
        /// </summary>
        private static AccessToken createAccessToken(AGAuthPoint agAuthPoint, HeaderParameters headerParams)
        {
            String user = headerParams.getUsername();
            if (Strings.isEmpty(user))
            {
                return null;
            }
            String password = Strings.ensureNonNull(headerParams.getPassword());
            if (user.IndexOf('@') >= 0)
            {
                return new UPNCredentials(user, password);
            }
            return new UserDomainPasswordCredentials(user, headerParams.getDomain(), password);
        }
    }
}
