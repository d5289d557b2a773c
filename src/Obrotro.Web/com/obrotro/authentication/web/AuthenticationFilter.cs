using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Configuration;
using com.obrotro.wi.util;
using com.obrotro.authentication.web;
using System.Security.Cryptography;
using com.obrotro.authentication.tokens;
using System.Security;
using System.IO;

namespace com.obrotro.authentication.web
{
  /// ***************************************************************************
  ///
  /// This class will filter all requests to resources not in the authentication
  /// subdirectory and check that the request is coming from an authenticated
  /// session. If not, it will redirect to the current page of the authentication
  /// sequence in the authentication subdirectory. This is how the user or client
  /// is forced to authenticate.
  ///
  public class AuthenticationFilter : IHttpModule
  {
    public const string CONFIG_OBJECT_KEY    = "com.obrotro.web.authentication.configuration.object";
    public const string CONFIG_TIMESTAMP_KEY = "com.obrotro.web.authentication.configuration.timestamp";
    private const string PAGE_EXTENSION      = "aspx";
    private const string AUTHSTATE_VARIABLE_NAME = "CTX_AUTHENTICATION_STATE";
    internal const string COOKIE_AUTH = "WIAuthId";

    private static readonly bool AUTHENTICATION_TRACING_ENABLED = Trace.enabled("Authentication");
    private static volatile bool errorInInitialisation = false;

    private Dictionary<string, string> UNPROTECTED_URLS;

    // Configurable constants - There is some information on these constants in web.config
    private string AUTH_SUBDIR;
    private string LOGIN_PAGE;
    private string LOGGED_OUT_PAGE;
    private string SESSION_ERROR_URL;
    private string DEFAULT_AUTHENTICATED_PAGE;
    private string SESSION_MODULE_NAME;
    private string VALIDATION_SESSION_VAR;
    private string VALIDATION_HEADER;
    private string SERVER_ERROR_PAGE;

    #region IHttpModule methods
    public void Init(HttpApplication app)
    {
      trace("Initializing filter");

      try
      {
        // load constants from web.config
        AUTH_SUBDIR = ConfigurationManager.AppSettings["AUTH:AUTH_SUBDIR"];
        LOGIN_PAGE = ConfigurationManager.AppSettings["AUTH:LOGIN_PAGE"];
        LOGGED_OUT_PAGE = ConfigurationManager.AppSettings["AUTH:LOGGED_OUT_PAGE"];
        SESSION_ERROR_URL = ConfigurationManager.AppSettings["AUTH:SESSION_ERROR_URL"];
        DEFAULT_AUTHENTICATED_PAGE = ConfigurationManager.AppSettings["AUTH:DEFAULT_AUTHENTICATED_PAGE"];
        SESSION_MODULE_NAME = ConfigurationManager.AppSettings["AUTH:SESSION_MODULE_NAME"];
        VALIDATION_SESSION_VAR = ConfigurationManager.AppSettings["AUTH:VALIDATION_SESSION_VAR"];
        VALIDATION_HEADER = ConfigurationManager.AppSettings["AUTH:VALIDATION_HEADER"];
        SERVER_ERROR_PAGE = ConfigurationManager.AppSettings["AUTH:SERVER_ERROR"];

        // Load a list of unprotected URLs
        // Since we can't search the file system on each request, we just parse the web.config the first time
        // we are initialized and make a dictionary of all the urls.
        String urlstr = ConfigurationManager.AppSettings["AUTH:UNPROTECTED_PAGES"];
        String dirstr = ConfigurationManager.AppSettings["AUTH:UNPROTECTED_DIRECTORIES"];
        UNPROTECTED_URLS = new Dictionary<string,string>();

        if(dirstr!=null)
        {
          String[] paths = dirstr.Split(',');
          foreach(String dir in paths)
          {
            // Directory paths are resolved through HttpContext.Current, so Init must run while a
            // request context exists.
            Dictionary<String,String> allfiles = AuthUtilities.getResourcePaths(dir);
            // Dictionary.Add throws on a duplicate key, so a file listed twice, or covered by two
            // directories, fails the whole initialisation and every request is sent to the server
            // error page.
            foreach(String path in (new List<String>(allfiles.Keys)))
              UNPROTECTED_URLS.Add(path,"");
          }
        }

        if(urlstr!=null)
        {
          String[] paths = urlstr.Split(',');
          foreach(String url in paths)
            UNPROTECTED_URLS.Add(url,"");
        }

        // Debugging
        if(AUTHENTICATION_TRACING_ENABLED)
        {
          foreach(String url in (new List<String>(UNPROTECTED_URLS.Keys)))
            trace("Unprotected Resource: " + url);
        }
      }
      catch (Exception ex)
      {
        trace("Something went wrong while the auth filter was initialising: " + ex.ToString());
        // The flag is static and is never reset, so one failed Init sends every later request from
        // every module instance to the error page.
        errorInInitialisation = true;
      }
      // The handler is attached even after a failed Init so that the error redirect can be served.
      app.PreRequestHandlerExecute += new EventHandler(PreRequestHandler);
    }

    public void Dispose()
    {
      trace("Disposing filter");
    }
    #endregion

    #region Event Handlers

    //-----------------------------------------
    // This method checks whether the page being requested is protected, and if so makes sure
    // the session is authenticated. It will redirect if necessary to ensure that the page is authenticated.
    //-----------------------------------------
    private void PreRequestHandler(object sender, EventArgs e)
    {
      trace("PreRequest event fired");

      HttpApplication app = (HttpApplication)sender;
      HttpRequest req = app.Request;
      HttpResponse resp = app.Response;

      // Get portions of request
      // Request.Path may not have the case of the application path, but
      // Request.ApplicationPath preserves case.
      String ctxpath = AuthUtilities.getNormalizedAppPath(req);

      if(errorInInitialisation)
      {
        // The server error page itself is served as is, so the redirect below cannot repeat.
        if(String.Equals(req.Path.Substring(ctxpath.Length), SERVER_ERROR_PAGE, StringComparison.OrdinalIgnoreCase))
          return;
        // This redirect ends the response with an exception, so the return is reached only if that
        // does not happen.
        app.Response.Redirect(ctxpath + SERVER_ERROR_PAGE);
        return;
      }

      // Redirect if url isn't correctly cased
      string correctedUri = req.Url.AbsoluteUri;            // Incorrect case but redirect-safe encoding
      string urlEncodedCtxpath = HttpUtility.UrlPathEncode(ctxpath);   // Correct case but not redirect-safe encoding
      string authority = req.Url.GetLeftPart(UriPartial.Authority); // Leading slash
      int i = authority.Length;

      // GetLeftPart always returns a string, so i is never negative and the else branch below does
      // not run on these values.
      if(i >= 0)
      {
        correctedUri = authority + urlEncodedCtxpath +
                       correctedUri.Substring(i + urlEncodedCtxpath.Length);

        // Prevent redirect loop if above statement doesn't work
        if(!correctedUri.Equals(req.Url.AbsoluteUri))
        {
          trace("Sending redirect to correct case from '" + req.Url.AbsoluteUri +
                "' to '" + correctedUri + "'");
          // Redirect without a second argument ends the response, so the checks below run only
          // once the URL's case is correct.
          resp.Redirect(correctedUri);
        }
      }
      else
      {
        trace("Application path (" + urlEncodedCtxpath + ") not in requested URL (" +
              correctedUri + ") - redirecting to login");
        app.Response.Clear();
        app.Response.Redirect(ctxpath + AUTH_SUBDIR + LOGIN_PAGE + "." + PAGE_EXTENSION, true);
        return;
      }

      // Get virtual path of requested resource
      String reqpath = req.Path.Substring(ctxpath.Length);
      trace("Request received for: " + reqpath);

      // Is this page protected?  Check the hashtable of URLs the filter knows about
      bool pageNotProtected = false;
      if((UNPROTECTED_URLS!=null) && (reqpath != null))
      {
        pageNotProtected = UNPROTECTED_URLS.ContainsKey(reqpath);

        if(pageNotProtected)
          trace("Page not protected");
      }

      // Find or create authentication state for session
      HttpSessionState session = null;
      SessionAuthenticationStateImpl sas = null;
      try
      {
        session = app.Session;
        // The state object lives in session and is created only once per session; "as" gives null
        // for a missing or foreign object, which starts a new state.
        sas = session[AUTHSTATE_VARIABLE_NAME] as SessionAuthenticationStateImpl;
        if(sas==null)
        {
          trace("Creating new authentication state");
          // The SSL mode of the first request is recorded; a later request in a different mode
          // ends the session below.
          sas = new SessionAuthenticationStateImpl(req.IsSecureConnection,
            ctxpath + DEFAULT_AUTHENTICATED_PAGE,
            PAGE_EXTENSION,
            LOGIN_PAGE);
          session[AUTHSTATE_VARIABLE_NAME] = sas;
        }

        AuthenticationStateImpl authstate = new AuthenticationStateImpl(this, sas, req, resp);
        // Items.Add throws if the key is already present, so the handler must run at most once per
        // request.
        HttpContext.Current.Items.Add(AUTHSTATE_VARIABLE_NAME, authstate);
      }
      catch (HttpException ex)
      {
        // Pages without session state still get through when unprotected; a protected page cannot
        // be checked, so the user goes to login.
        if(!pageNotProtected)
        {
          trace("Null or inaccessible session state - " + ex.ToString() + " - redirecting to login");
          app.Response.Clear();
          app.Response.Redirect(ctxpath + AUTH_SUBDIR + LOGIN_PAGE + "." + PAGE_EXTENSION, true);
          return;
        }
      }

      // Unprotected pages are allowed through
      if(pageNotProtected)
      {
        trace("Page not protected - allowing through");
        return;
      }

      /********************************************************************/
      // BEGIN PROTECTED PAGE
      // At this point, everything is going to different code depending on the
      // state of the session.  Logically there are 3 possibilities here:
      //
      // 1. This is an authentication page.  An unauthenticated client is requesting
      //    some page in the login process.  This will not be secured, since this is
      //    presumably a login page.
      //
      //    This gets handled trivially by simply allowing the request to go through.
      //
      // 2. It's not an authentication page and the client doesn't have a valid session.
      //    The client is redirected to the current page of the authentication process.
      //
      // 3. The client has authenticated properly, but they are requesting something
      //    outside of the authentication directory.  We need to double-check session
      //    continuity at this point!
      //
      //   a. Check HTTP session identifier atomicity if client has already authenticated
      //   b. Check Authentication Config for a newer version

      if(app.Application[CONFIG_TIMESTAMP_KEY] != null &&
        app.Application[CONFIG_OBJECT_KEY] != null)
      {
        // Check the type of the authentication config object
        if (!(app.Application[CONFIG_OBJECT_KEY] is PropertyUpdateConfig))
        {
          // sanity check
          trace("Object set is not an instance of PropertUpdateConfig");
        }
        else
        {
          // If this session has never been done a check for configuration changes, then store the
          // current authentication configuration info in this session for future reference.
          if(session[CONFIG_TIMESTAMP_KEY] == null &&
            session[CONFIG_OBJECT_KEY] == null)
          {
            trace("Adding authentication configuration information to session");
            session[CONFIG_TIMESTAMP_KEY] =
              app.Application[CONFIG_TIMESTAMP_KEY];
            session[CONFIG_OBJECT_KEY] =
              app.Application[CONFIG_OBJECT_KEY];
          }

          // Check to see if the authentication configuration has been changed since the
          // last time this session checked.  If the configuration has been changed, invalidate
          // the session.  This will force the user to logout or go through the authentication
          // process.
          if(!app.Application[CONFIG_TIMESTAMP_KEY].Equals(session[CONFIG_TIMESTAMP_KEY]))
          {
            PropertyUpdateConfig appProp =
              (PropertyUpdateConfig)app.Application[CONFIG_OBJECT_KEY];
            PropertyUpdateConfig sessProp =
              (PropertyUpdateConfig)session[CONFIG_OBJECT_KEY];

            // Only critical differences end the session; otherwise the session takes the new
            // timestamp and keeps its old config object as the reference.
            if (appProp.hasCriticalUpdates(sessProp))
            {
              trace("Authentication configuration changed - invalidate session");
              session.Abandon();
              app.Response.Clear();
              // This ends the response, so nothing after it runs for this request.
              app.Response.Redirect(
                ctxpath + AUTH_SUBDIR + LOGGED_OUT_PAGE + "." + PAGE_EXTENSION, true);
            }
            else
            {
              trace("Configuration changed - authentication configuration identical");
              session[CONFIG_TIMESTAMP_KEY] =
                app.Application[CONFIG_TIMESTAMP_KEY];
            }
          }
        }
      }
      else
        trace("Authentication configuration not set");

      String sessionID = sas.getAuthId();
      // readAuthCookie returns "" rather than null when the cookie is absent.
      String cookieID = AuthUtilities.readAuthCookie(req, COOKIE_AUTH);

      if(!sas.isAuthenticated())
      {
        String correctpage = AUTH_SUBDIR + sas.getCurrentPage();
        trace("Correct page is: " + correctpage);
        // Until authentication completes, the only protected page allowed is the current page of
        // the sequence; every other request goes back to it.
        if(!reqpath.Equals(correctpage))
        {
          trace("Wrong page requested: " + reqpath + " - redirect to correct page");
          // Only the first protected URL is kept, with its query string, so repeated redirects do
          // not overwrite the page the user first asked for.
          if (sas.getInitialURL() == null)
          {
            String qs_url = reqpath + app.Request.Url.Query;
            sas.setInitialURL(qs_url);
            trace("Stored requested URL " + qs_url + "in AuthenticationState.");
          }

          // Redirect to correct query URL
          app.Response.Clear();
          app.Response.Redirect(ctxpath + correctpage, true);
          return;

        }
        trace("Allowing through to authentication page");
        return;
      }

      // The == compares string contents. Before setAuthenticated the id is not set, so a request
      // that reaches this point with a mismatched cookie falls through to the session error page.
      if(sessionID == cookieID)
      {
        // Some quick checks of session continuity
        if(req.IsSecureConnection != sas.getSSLRequired())
        {
          trace("Connection mode changed - invalidate session");
          // The redirect ends the response, so the checks after it do not run once the session has
          // been abandoned.
          session.Abandon();
          app.Response.Clear();
          app.Response.Redirect(ctxpath + AUTH_SUBDIR + LOGIN_PAGE + "." + PAGE_EXTENSION, true);
        }

        // The header check runs only when both settings are configured and something has stored a
        // value in session; a missing header then counts as a mismatch.
        if((VALIDATION_SESSION_VAR != null) &&
          (VALIDATION_HEADER != null) &&
          (session[VALIDATION_SESSION_VAR] != null))
        {
          String session_val = (String)session[VALIDATION_SESSION_VAR];
          String request_val =  app.Request.Headers[VALIDATION_HEADER];
          if(request_val != null)
           request_val = request_val.Trim();
          if(!session_val.Equals(request_val))
          {
            trace("Mismatched session ids between session and header");
            session.Abandon();
            app.Response.Clear();
            app.Response.Redirect(ctxpath + SESSION_ERROR_URL);
          }
        }

        // Authenticated client
        if(reqpath.StartsWith(AUTH_SUBDIR))
        {
          trace("Authenticated user/client requesting auth page- redirect to authenticated page");
          app.Response.Clear();
          app.Response.Redirect(ctxpath + DEFAULT_AUTHENTICATED_PAGE + "." + PAGE_EXTENSION, true);
          return;
        }
        else
        {
          trace("Authenticated user/client - allowing through");
          return;
        }
      }

      // Hijacked or corrupted session
      trace("Inconsistent session state - redirecting to error page");
      app.Response.Clear();
      app.Response.Redirect(ctxpath + SESSION_ERROR_URL);
      /********************************************************************/
      // END PROTECTED PAGE
    }

    internal void trace(String message)
    {
      if(AUTHENTICATION_TRACING_ENABLED)
      {
        Trace.trace(this, message);
      }
    }
    #endregion
  }

  // This isolates the session state, so we have control over creating it and have
  // a clean interface to work with
  internal sealed class SessionAuthenticationStateImpl : SessionAuthenticationState
  {
    public SessionAuthenticationStateImpl(
      bool   sslRequired,
      String authenticatedPage,
      String pageExtension,
      String loginPage)
      : base(sslRequired, authenticatedPage, pageExtension, loginPage)
    {
    }
  }
  /***********************************************************************************/
  // This utility class is used to hide the implementation of the aythentication state.
  // From a developer point of view without any knowledge of how authentication works
  // this interface presents a very easy method of getting and modifying the authentication
  // state.
  internal sealed class AuthenticationStateImpl : AuthenticationState
  {
    private AuthenticationFilter filter;
    private SessionAuthenticationState sas;
    // We need to handle the auth id cookie creation
    private HttpRequest request;
    private HttpResponse response;

    public AuthenticationStateImpl(AuthenticationFilter filter,
                                           SessionAuthenticationState sas,
                                           HttpRequest request,
                                           HttpResponse response)
    {
      this.filter = filter;
      this.sas = sas;

      this.request = request;
      this.response = response;
    }

    public void destroy(Object sender, EventArgs args)
    {
      destroy();
    }

    public void setAuthenticated(AccessToken token)
    {
      try
      {
        sas.setAccessToken(token);

        filter.trace("Newly authenticated - send authentication cookie");
        // A fresh random id is issued at each sign-in and stored in both the cookie and the
        // session; the filter requires them to match.
        sas.setAuthId(AuthUtilities.addAuthCookie(request, response, AuthenticationFilter.COOKIE_AUTH));
      }
      catch (Exception ex)
      {
        filter.trace("Exception thrown: " + ex.Message + " - destroy auth state");
        sas.destroy();
        sas = null;
        // "throw ex" resets the stack trace. The state has already been destroyed and set to null,
        // so any further call on this wrapper would fail.
        throw ex;
      }
    }

    public void addPageToQueueHead(string pageName, Object parameters)
    {
      sas.addPageToQueueHead(pageName, parameters);
    }

    public void addPageToQueueTail(string pageName, Object parameters)
    {
      sas.addPageToQueueTail(pageName, parameters);
    }

    public Object getParameters()
    {
      return sas.getParameters();
    }

    public String getCurrentPage()
    {
      return sas.getCurrentPage();
    }

    public void pageCompleted()
    {
      sas.pageCompleted();
    }

    public bool isAuthenticated()
    {
      return sas.isAuthenticated();
    }

    public AccessToken getAccessToken()
    {
      return sas.getAccessToken();
    }

    public void destroy()
    {
      sas.destroy();
    }

    public void setInitialURL(String url)
    {
      sas.setInitialURL(url);
    }

    public String getInitialURL()
    {
      return sas.getInitialURL();
    }
  }

  /// *****************************************************************************
  /// This class contains utility methods used by the authentication filter to
  /// verify the session status and the authentication status of the current session
  /// or client. It should not be used by normal code
  public class AuthUtilities
  {
    public static String addAuthCookie(HttpRequest request,
        HttpResponse response, String name)
    {
      // 16 random bytes give a 32-character uppercase hex string.
      String secureID = createRandomString();

      HttpCookie cook = new HttpCookie(
        HttpUtility.UrlEncode(name,Encoding.UTF8),
        HttpUtility.UrlEncode(secureID,Encoding.UTF8));

      // Scoping the cookie to the application path keeps it away from other applications on the
      // host, and the trailing slash is needed for the path to match.
      cook.Path = getCookiePath(request);

      if (request.IsSecureConnection)
        cook.Secure = true;

      response.Cookies.Add(cook);
      return secureID;
    }

    public static void expireAuthCookie(HttpRequest request,
        HttpResponse response, String name)
    {
      HttpCookie cook =
        request.Cookies[HttpUtility.UrlEncode(name,Encoding.UTF8)];

      if (cook != null)
      {
        cook.Path = getCookiePath(request);

        if (request.IsSecureConnection)
          cook.Secure = true;

        // A date in the past makes the browser delete the cookie. Path and Secure must match the
        // original cookie, or the deletion does not replace it.
        cook.Expires = DateTime.Now.AddYears(-30);

        response.Cookies.Add(cook);
      }
    }

    public static String createRandomString()
    {
      RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
      byte[] rand = new byte[16];
      rng.GetBytes(rand);
      return bytesToHexString(rand);
    }

    public static String readAuthCookie(HttpRequest request, String name)
    {
      String ret = "";
      HttpCookie cook =
        request.Cookies[HttpUtility.UrlEncode(name,Encoding.UTF8)];
      if (cook != null)
        ret = HttpUtility.UrlDecode(cook.Value,Encoding.UTF8);
      return ret;
    }

    public static String bytesToHexString(byte[] b)
    {
      // The capacity is only a starting size; the builder grows for longer input. Null input gives
      // an empty string.
      StringBuilder sb = new StringBuilder(64);
      if (b != null)
      {
        for (int i = 0; i < b.Length; i++)
        {
          sb.Append(String.Format("{0:X2}",b[i]));
        }
      }
      return sb.ToString();
    }

    public static String getCookiePath(HttpRequest request)
    {
      String cookiePath =
        HttpUtility.UrlPathEncode(request.ApplicationPath);
      if (!cookiePath.EndsWith("/"))
        return cookiePath + "/";
      else
        return cookiePath;
    }

    public static String getNormalizedAppPath(HttpRequest request)
    {
      String appPath = request.ApplicationPath;
      // A site-root application path "/" becomes "", so concatenating it with paths that start
      // with "/" never makes "//".
      if (appPath.EndsWith("/"))
        return appPath.Substring(0, appPath.Length-1);
      else
        return appPath;
    }

    // Finds all the files live under a path in the WebCore on the filesystem
       public static Dictionary<String, String> getResourcePaths(String path)
    {
      Dictionary<String,String> ret = new Dictionary<String,String>();
      if (path != null && path.Length > 0)
      {
        // The path is expected to start with "/" and be relative to the application.
        String origPath = HttpContext.Current.Request.ApplicationPath + path;
        String origFSpath = HttpContext.Current.Request.MapPath(origPath);
        if (origFSpath != null && Directory.Exists(origFSpath))
        {
          foreach(String fileName in Directory.GetFiles(origFSpath))
            ret.Add(getVirtualPath(fileName),"");
          foreach(String dir in Directory.GetDirectories(origFSpath))
          {
            // Recursion uses the virtual path relative to the site, so subdirectories resolve
            // under the same application path.
            foreach(String fileName in (new List<String> (getResourcePaths(getVirtualPath(dir)).Keys)))
              ret.Add(fileName,"");
          }
        }
      }
      return ret;
    }

    public static String getVirtualPath(String physPath)
    {
      String webPath = null;
      String realPath = HttpContext.Current.Request.PhysicalApplicationPath;
      if(physPath != null && physPath.StartsWith(realPath))
      {
        // Length-1 keeps the separator, so "C:\site\a\b.aspx" under "C:\site\" becomes
        // "/a/b.aspx". This depends on PhysicalApplicationPath ending in a backslash.
        webPath = physPath.Substring(realPath.Length-1).Replace("\\", "/");
      }
      // Null is returned for paths outside the application; adding null as a key would then throw.
      return webPath;
    }

  }// class
}// namespace
