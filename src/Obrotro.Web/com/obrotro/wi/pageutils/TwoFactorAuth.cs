/*
 * Holds string constants for two-factor form fields, page names, RADIUS, SafeWord and SecurID
 * status values and message keys, plus helpers used around those logins. getUserName turns a
 * credential token into the label shown to the user, picking a short or a domain-qualified form
 * according to the token type. isPasswordIntegrationEnabled and
 * useTwoFactorFullyQualifiedUserNames read SecurID options through getTwoFactorAuthMethod. That
 * method looks only at the explicit method of a WI auth point and returns null in every other
 * case.
 */
namespace com.obrotro.wi.pageutils {

    using Map = java.util.Map;
    using AccessToken = com.obrotro.authentication.tokens.AccessToken;
    using NDSCredentials = com.obrotro.authentication.tokens.NDSCredentials;
    using UPNCredentials = com.obrotro.authentication.tokens.UPNCredentials;
    using UserDomainPasswordCredentials = com.obrotro.authentication.tokens.UserDomainPasswordCredentials;
    using AuthenticationConfiguration = com.obrotro.wi.config.AuthenticationConfiguration;
    using AuthPoint = com.obrotro.wi.config.auth.AuthPoint;
    using ExplicitAuth = com.obrotro.wi.config.auth.ExplicitAuth;
    using SecurIDAuth = com.obrotro.wi.config.auth.SecurIDAuth;
    using TwoFactorAuthMethod = com.obrotro.wi.config.auth.TwoFactorAuthMethod;
    using WIAuthPoint = com.obrotro.wi.config.auth.WIAuthPoint;
    using WIConfiguration = com.obrotro.wi.config.WIConfiguration;
    using WIAuthType = com.obrotro.wi.types.WIAuthType;

    public class TwoFactorAuth
    {
        /// <summary>
        /// The entry limits are kept as text, like ID_CHALLENGE_RESPONSE_MAX_LENGTH, except
        /// PASSWORD_ENTRY_MAX_LENGTH, which is an int.
        /// </summary>
        public const string ID_CHALLENGE_RESPONSE = "ID_CHALLENGE_RESPONSE";
        public const string ID_CHALLENGE_RESPONSE_MAX_LENGTH = "256";
        public const string ID_PASSWORD_CHALLENGE = "PASSWORD_CHALLENGE";
        public const string ID_PIN_TYPE = "type";
        public const string ID_PIN1 = "PIN1";
        public const string ID_PIN2 = "PIN2";
        public const string ID_TOKENCODE = "tokencode";

        public const string PASSCODE_ENTRY_MAX_LENGTH = "256";
        public const int PASSWORD_ENTRY_MAX_LENGTH = 127;

        public const string TOKENCODE_ENTRY_MAX_LENGTH = "256";

        public const string VAL_SYSTEM = "system";
        public const string VAL_USER = "user";
        public const string VAL_PASSWORD_FROM_CHALLENGE = "passwordFromChallenge";

        /// <summary>
        /// RADIUS, SafeWord and SecurID statuses share identical texts such as SUCCESS and INVALID,
        /// so a status string equals the same-named constant whichever scheme produced it.
        /// </summary>
        public const string RADIUS_SUCCESS = "SUCCESS";
        public const string RADIUS_INVALID = "INVALID";
        public const string RADIUS_FAILED = "FAILED";

        public const string SAFEWORD_SUCCESS = "SUCCESS";
        public const string SAFEWORD_INVALID = "INVALID";

        public const string RADIUS_CHANGE_PIN_USER = "CHANGE_PIN_USER";
        public const string RADIUS_NEXT_TOKENCODE = "NEXT_TOKENCODE";
        public const string RADIUS_SYSTEM_PIN_READY = "SYSTEM_PIN_READY";
        public const string RADIUS_CHANGE_PIN_EITHER = "CHANGE_PIN_EITHER";
        public const string RADIUS_NO = "n";
        public const string RADIUS_YES = "y";

        public const string SECURID_NEXT_TOKENCODE = "NEXT_TOKENCODE";
        public const string SECURID_CHANGE_PIN_USER = "CHANGE_PIN_USER";
        public const string SECURID_CHANGE_PIN_SYSTEM = "CHANGE_PIN_SYSTEM";
        public const string SECURID_CHANGE_PIN_EITHER = "CHANGE_PIN_EITHER";
        public const string SECURID_SUCCESS = "SUCCESS";
        public const string SECURID_INVALID = "INVALID";
        public const string VAL_CHALLENGE = "challenge";
        public const string VAL_AUTHENTICATOR = "authenticator";
        public const string VAL_SYSTEM_PIN = "systemPin";
        public const string VAL_PASSCODE = "Passcode";

        /// <summary>
        /// Fully qualified class name of the RADIUS authenticator factory, held as a plain string.
        /// </summary>
        public const string VAL_RADIUS_AUTHENTICATOR_FACTORY = "com.obrotro.authenticators.RADIUSAuthenticatorFactory";

        /// <summary>
        /// Page names of the individual two-factor steps, followed by KEY_ message keys.
        /// </summary>
        public const string PAGE_CHANGE_PIN_WARNING = "change_pin_warning";
        public const string PAGE_CHANGE_PIN_USER = "change_pin_user";
        public const string PAGE_CHANGE_PIN_SYSTEM = "change_pin_system";
        public const string PAGE_GET_PASSWORD = "get_password";
        public const string PAGE_NEXT_TOKENCODE = "next_tokencode";
        public const string PAGE_CHANGE_PIN_EITHER = "change_pin_either";
        public const string PAGE_CHALLENGE = "challenge";
        public const string PAGE_PASSWORD_CHALLENGE = "password_challenge";
        public const string KEY_PIN_NOT_CHANGED = "PINNotChanged";
        public const string KEY_PIN_CHANGED = "PINChanged";
        public const string KEY_PIN_REJECTED = "PINRejected";
        public const string KEY_PIN_NO_MATCH = "PINNoMatch";
        public const string KEY_MUST_ENTER_PIN = "MustEnterPIN";
        public const string KEY_MUST_ENTER_TOKENCODE = "MustEnterTokencode";

        /// <summary>
        /// Dispatches on the runtime token type. Each cast is needed so that C# overload
        /// resolution, which is done at compile time, picks the typed overload instead of calling
        /// this AccessToken version again. Any token type not matched falls to the last branch and
        /// gets the short user name, whatever fullyQualified says.
        /// </summary>
        public static string getUserName(AccessToken token, bool fullyQualified)
        {
            string userLabel = "";
            if (token is NDSCredentials)
            {
                userLabel = getUserName((NDSCredentials)token, fullyQualified);
            }
            else if (token is UPNCredentials)
            {
                userLabel = getUserName((UPNCredentials)token, fullyQualified);
            }
            else if (token is UserDomainPasswordCredentials)
            {
                userLabel = getUserName((UserDomainPasswordCredentials)token, fullyQualified);
            }
            else // SAMCredentials
            {
                userLabel = token.getShortUserName();
            }
            return userLabel;
        }

        public static string getUserName(NDSCredentials token, bool fullyQualified)
        {
            string userLabel;
            if (fullyQualified)
            {
                userLabel = new java.lang.StringBuffer().append(token.getTree()).append("\\").append(token.getName()).ToString();
            }
            else
            {
                userLabel = token.getShortUserName();
            }
            return userLabel;
        }

        public static string getUserName(UPNCredentials token, bool fullyQualified)
        {
            string userLabel;
            if (fullyQualified)
            {
                userLabel = new java.lang.StringBuffer().append(token.getShortDomain()).append("\\").append(token.getShortUserName()).ToString();
            }
            else
            {
                userLabel = token.getShortUserName();
            }
            return userLabel;
        }

        /// <summary>
        /// Uses the token's own identity string for the qualified form and its plain user name
        /// otherwise; no separator is built here.
        /// </summary>
        public static string getUserName(UserDomainPasswordCredentials token, bool fullyQualified)
        {
            string userLabel;
            if (fullyQualified)
            {
                userLabel = token.getUserIdentity();
            }
            else
            {
                userLabel = token.getUser();
            }
            return userLabel;
        }

        /// <summary>
        /// False unless the SecurID feature is supported and the configured explicit two-factor
        /// method is a SecurIDAuth. In that case, the SecurIDAuth's password integration setting is
        /// returned.
        /// </summary>
        public static bool isPasswordIntegrationEnabled(WIConfiguration wiConfig)
        {
            bool passwordIntegrationEnabled;
            if (Features.isSecurIDSupported())
            {
                TwoFactorAuthMethod twoFactorAuth = getTwoFactorAuthMethod(wiConfig);
                if (twoFactorAuth != null && twoFactorAuth is SecurIDAuth)
                {
                    passwordIntegrationEnabled = ((SecurIDAuth)twoFactorAuth).getUsePasswordIntegration();
                }
                else
                {
                    passwordIntegrationEnabled = false;
                }
            }
            else
            {
                passwordIntegrationEnabled = false;
            }
            return passwordIntegrationEnabled;
        }

        /// <summary>
        /// Same gate as isPasswordIntegrationEnabled, but it reads the SecurID fully qualified user
        /// name setting instead. Any non-SecurID method gives false.
        /// </summary>
        public static bool useTwoFactorFullyQualifiedUserNames(WIConfiguration wiConfig)
        {
            bool useFullyQualifiedUserNames;
            if (Features.isSecurIDSupported())
            {
                TwoFactorAuthMethod twoFactorAuth = getTwoFactorAuthMethod(wiConfig);
                if (twoFactorAuth != null && twoFactorAuth is SecurIDAuth)
                {
                    useFullyQualifiedUserNames = ((SecurIDAuth)twoFactorAuth).getUseFullyQualifiedUsernames();
                }
                else
                {
                    useFullyQualifiedUserNames = false;
                }
            }
            else
            {
                useFullyQualifiedUserNames = false;
            }
            return useFullyQualifiedUserNames;
        }

        /// <summary>
        /// Only a WI auth point carries the explicit method consulted here; any other auth point
        /// gives null. The EXPLICIT method is cast to ExplicitAuth and passed to the overload
        /// below, which turns a missing explicit method into null as well.
        /// </summary>
        public static TwoFactorAuthMethod getTwoFactorAuthMethod(WIConfiguration wiConfig)
        {
            AuthenticationConfiguration ac = wiConfig.getAuthenticationConfiguration();
            AuthPoint authPoint = ac.getAuthPoint();
            TwoFactorAuthMethod twoFactorAuth;
            if (authPoint is WIAuthPoint)
            {
                WIAuthPoint wiAuthPoint = (WIAuthPoint)authPoint;
                ExplicitAuth expAuth = (ExplicitAuth)wiAuthPoint.getAuthMethod(WIAuthType.EXPLICIT);
                twoFactorAuth = getTwoFactorAuthMethod(expAuth);
            }
            else
            {
                twoFactorAuth = null;
            }
            return twoFactorAuth;
        }

        public static TwoFactorAuthMethod getTwoFactorAuthMethod(ExplicitAuth expAuth)
        {
            // A null explicit method gives null instead of throwing, so callers need only a null
            // check on the result.
            TwoFactorAuthMethod twoFactorAuth = expAuth == null ? null : expAuth.getTwoFactorAuth();
            return twoFactorAuth;
        }
    }
}
