/*
 * Keeps one random token per session and checks requests against it, either as the CTX_Token query
 * parameter or as the SESSION_TOKEN form field. get creates and stores the token on first use, so
 * all later checks in that session compare against the same value. makeCsrfQueryToken and
 * copyCsrfQueryToken build the query fragment for links, which checkQueryValid and verifyCsrfSafe
 * then test. guard tests the form field through verifyFormCsrfSafe. Only guard and checkQueryValid
 * redirect the client to the state-error page on failure.
 */
using AuthUtilities = com.obrotro.authentication.web.AuthUtilities;

namespace com.obrotro.wi.pageutils {
  public class SessionToken {
    /// <summary>
    /// This is the session attribute key that holds the token. The form field and the query
    /// parameter are named by ID_FORM and QSTR_TOKENNAME instead.
    /// </summary>
    private const System.String sessionTokenName = "sessionToken";

    public const System.String ID_FORM = "SESSION_TOKEN";

    public const System.String QSTR_TOKENNAME = "CTX_Token";

    //sessionid stored on the server, used to prevent cross site request forgery

    public static System.String get(com.obrotro.wi.mvc.WIContext wiContext) {
      com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();
      System.String csrfToken = get(web);
      return csrfToken;
    }

    public static System.String get(com.obrotro.wi.mvc.WebAbstraction web) {
      System.Object tempObject = web.getSessionAttribute(sessionTokenName);
      System.String csrfToken = (tempObject == null ? null : tempObject.ToString());

      // The first call in a session finds no attribute, so it creates a random string and stores
      // it. Later calls return that stored value, which keeps the token stable across requests.
      if (csrfToken == null) {
        csrfToken = AuthUtilities.createRandomString();
        web.setSessionAttribute(sessionTokenName, csrfToken);
      }

      return csrfToken;
    }

    /// <summary>
    /// On failure the redirect has already been issued before false is returned, so the caller only
    /// has to stop its own processing.
    /// </summary>
    public static bool guard(com.obrotro.wi.mvc.WIContext wiContext) {
      bool allow = verifyFormCsrfSafe(wiContext);
      if (!allow) {
        csrfDetectedRedirect(wiContext.getWebAbstraction());
      }
      return allow;
    }

    private static void csrfDetectedRedirect(com.obrotro.wi.mvc.WebAbstraction web) {
      web.clientRedirectToContextUrl("/html/stateError.html");
    }

    public static System.String getCsrfQueryToken(com.obrotro.wi.mvc.WIContext wiContext) {
      com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();
      System.String csrfToken = getCsrfQueryToken(web);
      return csrfToken;
    }

    public static System.String getCsrfQueryToken(com.obrotro.wi.mvc.WebAbstraction web) {
      // This is null when the request has no CTX_Token parameter. Callers treat null as a failed
      // check, or, in copyCsrfQueryToken, as nothing to copy.
      System.String csrfToken = web.getQueryStringParameter(QSTR_TOKENNAME);
      return csrfToken;
    }

    public static bool checkQueryValid(com.obrotro.wi.mvc.WebAbstraction web) {
      System.String csrfToken = web.getQueryStringParameter(QSTR_TOKENNAME);
      System.String csrfRealToken = get(web);

      // The comparison ignores case. A missing query token fails the check and triggers the
      // state-error redirect.
      bool isValid = !(csrfRealToken == null || csrfToken == null || System.String.Compare(csrfRealToken, csrfToken, System.StringComparison.OrdinalIgnoreCase) != 0);

      if (!isValid) {
        csrfDetectedRedirect(web);
      }
      return isValid;
    }

    public static System.String makeCsrfQueryToken(com.obrotro.wi.mvc.WIContext wiContext) {
      System.String qstr;
      // When passthrough URLs are enabled, no token is added to links, and verifyCsrfSafe accepts
      // every request.
      if (wiContext.getConfiguration().getEnablePassthroughURLs()) {
        qstr = "";
      } else {
        System.String csrfToken = get(wiContext);
        // The result starts with '&', so it has to follow an existing query parameter.
        qstr = new System.Text.StringBuilder().Append("&").Append(QSTR_TOKENNAME).Append("=").Append(csrfToken).ToString();
      }

      return qstr;
    }

    public static System.String copyCsrfQueryToken(com.obrotro.wi.mvc.WIContext wiContext) {
      System.String retstr;
      System.String oldToken = getCsrfQueryToken(wiContext);
      // This echoes the incoming token so the next link still carries it. It returns an empty
      // string if the request had none.
      if (oldToken == null) {
        retstr = "";
      } else {
        retstr = new System.Text.StringBuilder().Append("&").Append(QSTR_TOKENNAME).Append("=").Append(oldToken).ToString();
      }

      return retstr;
    }

    public static bool verifyCsrfSafe(com.obrotro.wi.mvc.WIContext wiContext) {
      bool safe;
      if (wiContext.getConfiguration().getEnablePassthroughURLs()) {
        safe = true;
      } else {
        com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();

        System.String realToken = get(web);
        System.String csrfToken = getCsrfQueryToken(web);
        // This applies the same case-insensitive rule as checkQueryValid but never redirects. A
        // missing query token yields false.
        safe = (!(realToken == null || csrfToken == null || (System.String.Compare(realToken, csrfToken, System.StringComparison.OrdinalIgnoreCase) != 0)));
      }

      return safe;
    }

    public static bool verifyFormCsrfSafe(com.obrotro.wi.mvc.WIContext wiContext) {
      bool safe;
      com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();
      // Only POST requests are checked. GET requests always pass here.
      if (web.isPostRequest()) {
        System.String csrfPToken = web.getFormParameter(ID_FORM);
        System.String realToken = get(web);

        // A missing form field fails the check. Because the comparison ignores case, a stored
        // token "aB3x" matches a posted "AB3X".
        if ((csrfPToken != null) &&
            System.String.Compare(csrfPToken, realToken, System.StringComparison.OrdinalIgnoreCase) == 0) {
          safe = true;
        } else {
          safe = false;
        }
      } else {
        safe = true;
      }

      return safe;
    }
  }
}
