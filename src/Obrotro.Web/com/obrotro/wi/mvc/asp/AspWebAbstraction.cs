using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Configuration;
using com.obrotro.wing.util;
using java;
using java.util;
using HttpCookie = System.Web.HttpCookie;
using Stream = System.IO.Stream;
using FileNotFoundException = System.IO.FileNotFoundException;
using System.Text;

namespace com.obrotro.wi.mvc.asp
{
    /// <summary>
    /// Implements the WebAbstraction for the ASP.NET web server.
    /// </summary>
    public class AspWebAbstraction : WebAbstraction 
    {
        /// <summary>
        /// The key for retrieving previously forwarded URL from the
        /// ASP.NET request context.
        /// </summary>
        private const string FORWARDED_CONTEXT_URL_KEY = "__forwarded_context_url__";

        /// <summary>
        /// The port number used by default for HTTP.
        /// </summary>
        private const int PORT_DEFAULT_HTTP = 80;

        /// <summary>
        /// The port number used by default for HTTPS.
        /// </summary>
        private const int PORT_DEFAULT_HTTPS = 443;

        /// <summary>
        /// This current HttpContext.
        /// </summary>
        private HttpContext context;

        /// <summary>
        /// Gets the single instance of the AspWebAbstraction for this context.
        /// 
        /// The first time a request is processed a new AspWebAbstraction is
        /// instantiated and cached in the supplied context. Any subsequent
        /// requests will use the new instance.
        /// </summary>
        /// <param name="context">
        /// HttpContext to use when lazily a AspWebAbstraction.
        /// </param>
        /// <returns>
        /// Instance of the AspWebAbstraction for this container.
        /// </returns>
        public static AspWebAbstraction getInstance(HttpContext context)
        {
            AspWebAbstraction WebAbstraction = 
                (AspWebAbstraction)context.Items["RequestWebAbstraction"];
            // The abstraction lives in HttpContext.Items, so it exists once per request and is
            // dropped when the request ends; each new request builds a new one.
            if (WebAbstraction == null)
            {
                WebAbstraction = new AspWebAbstraction(context);
                // The key used here must match the one read above, or every call would create a
                // new abstraction and the controller cache would miss.
                WebAbstraction.setRequestContextAttribute(
                    "RequestWebAbstraction",
                    WebAbstraction);
            }
            return WebAbstraction;
        }

        /// <summary>
        /// Creates a new AspWebAbstraction to represent the ASP.NET server.
        /// </summary>
        /// <param name="context">
        /// The HttpContext to that is wrapped by the new abstraction
        /// </param>
        private AspWebAbstraction(HttpContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Gets the underlying ASP.NET HttpContext instance.
        /// </summary>
        public HttpContext Context
        {
            get
            {
                return context;
            }
        }

        /// <summary>
        /// Gets the entire URL used to make the request.
        /// 
        /// e.g. http://www.serverA/webpage.asp
        /// </summary>
        /// <returns>
        /// The URL of the request.
        /// </returns>
        public override String getRequestURL()
        {
            return context.Request.Url.ToString();
        }

        /// <summary>
        /// Gets the portion of the URL after the scheme and hostname.
        /// </summary>
        /// <returns>
        /// The URL of the request
        /// </returns>
        public override String getRequestPath()
        {
            return context.Request.Url.AbsolutePath;
        }

        /// <summary>
        /// Gets the body of the request, decoded as UTF-8.
        /// </summary>
        /// <returns>
        /// The request body
        /// </returns>
        public override String getRequestBody()
        {
            // Read the bytes from input stream
            byte[] _Bytes = Context.Request.BinaryRead(Context.Request.TotalBytes);
            // Convert into string from UTF8 encoded bytes
            return Encoding.UTF8.GetString(_Bytes, 0, _Bytes.Length);
        }

        /// <summary>
        /// Is this request a GET request?
        /// </summary>
        /// <returns>
        /// True if HTTP method was GET
        /// </returns>
        public override bool isGetRequest()
        {
            return "GET" == context.Request.HttpMethod;
        }

        /// <summary>
        /// Is this request a POST request?
        /// </summary>
        /// <returns>
        /// True if HTTP method was POST
        /// </returns>
        public override bool isPostRequest()
        {
            return "POST" == context.Request.HttpMethod;
        }

        /// <summary>
        /// Returns the base URL up to and including the application part
        /// but not including a trailing slash.
        /// </summary>
        /// <returns>
        /// The base URL of this request.
        /// </returns>
        public override String getBaseURL()
        {
            UriBuilder builder = new UriBuilder();
            int port = Context.Request.Url.Port;
            String scheme = Context.Request.Url.Scheme;
            if (!(scheme == Uri.UriSchemeHttp && port == PORT_DEFAULT_HTTP) &&
                !(scheme == Uri.UriSchemeHttps && port == PORT_DEFAULT_HTTPS))
            {
                builder.Port = port;
            }
            builder.Host = Context.Request.Url.Host;
            builder.Path = getApplicationPath();
            builder.Scheme = scheme;
            // UriBuilder leaves the port out when it stays at its default of -1, which is why the
            // port is only assigned for non-default values.
            return builder.ToString();
        }

        /// <summary>
        /// Redirect the requested client to the given URL.
        /// </summary>
        /// <param name="url">
        /// complete URL to redirect to
        /// </param>
        public override void clientRedirectToUrl(String url)
        {
            // Passing false leaves the response running, so the framework must stop writing output
            // itself after calling this.
            context.Response.Redirect(url, false);
        }

        /// <summary>
        /// Redirect the requested client to the given context sensitive URL.
        /// The URL must be an absolute context sensitive path.
        /// </summary>
        /// <param name="url">
        /// context sensitive URL to redirect the client to
        /// </param>
        public override void clientRedirectToContextUrl(String url)
        {
            // The URL must start with "/"; with an application path of "/app" and url "/home" the
            // result is "/app/home".
            clientRedirectToUrl(getApplicationPath() + url);
        }

        /// <summary>
        /// Redirect the request to the given context sensitive URL.
        /// The URL must be an absolute context sensitive path.
        /// <p/>
        /// Performed on the server side.  The client will remain
        /// unaware that a redirect occurred.
        /// </summary>
        /// <param name="url">
        /// context sensitive URL to which the request is to be redirected
        /// </param>
        public override void serverForwardToContextUrl(String url)
        {
            // The forwarded URL is stored before Transfer, because after the transfer the request
            // still reports the original path, and getRequestPathRelativeToContext reads this key
            // to see the forwarded one.
            setRequestContextAttribute(FORWARDED_CONTEXT_URL_KEY, url);
            context.Server.Transfer(
                getApplicationPath() +
                url);
        }

        #region Session/Application Context
 

        /// <summary>
        /// Get the attributes in the Application Context as an array of attribute names.
        /// </summary>
        /// <returns>
        /// all the attribute names in the Application context
        /// </returns>
        public override String[] getApplicationAttributeNames()
        {
            return stringArrayFromNameCollection(
                context.Application.Keys);
        }

        /// <summary>
        /// Get the named attribute from application context.
        /// </summary>
        /// <param name="attribute">
        /// the name of the attribute to retrieve
        /// </param>
        /// <returns>
        /// the named attribute or null if not found
        /// </returns>
        public override Object getApplicationAttribute(String attribute)
        {
            return context.Application[attribute];
        }

        /// <summary>
        /// Set an attribute in the application context with the given value.
        /// </summary>
        /// <param name="attribute">
        /// the name of the attribute
        /// </param>
        /// <param name="value">
        /// the value to assign the attribute
        /// </param>
        public override void setApplicationAttribute(String attribute, Object value)
        {
            context.Application[attribute] = value;
        }
        

        /// <summary>
        /// Get the root of the web application.  In ASP.NET,
        /// this is the virtual root in IIS.
        /// </summary>
        /// <returns>
        /// The virtual root as Ex: /basictemplates/templates, "" for the site root (callers
        /// append paths that start with "/")
        /// </returns>
        public override String getApplicationPath()
        {
            return Context.Request.ApplicationPath.TrimEnd('/');
        }

        #endregion

        #region Request/Response Context

        /// <summary>
        /// Get the key contained in the attribute map.
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>attribute from map</returns>
        public override Object getRequestContextAttribute(String key)
        {
            return context.Items[key];
        }

        /// <summary>
        /// Set the key in the attribute map to the specified model.
        /// </summary>
        /// <param name="key">key to set</param>
        /// <param name="model">value to assing to key</param>
        public override void setRequestContextAttribute(String key, Object model)
        {
            context.Items[key] = model;
        }

        /// <summary>
        /// Get the HTTP request header for the given name
        /// </summary>
        /// <param name="name">name of header</param>
        /// <returns>value of header for the name</returns>
        public override String getRequestHeader(String name)
        {
            return context.Request.Headers[name];
        }

        /// <summary>
        /// Gets the string array of headers
        /// </summary>
        /// <returns>header names array</returns>
        public override String[] getRequestHeaders()
        {
            return stringArrayFromNameCollection(
                context.Request.Headers.Keys);
        }

        /// <summary>
        /// Get the HTTP request parameter for the given name.
        /// Will match form parts first and then query parts.
        /// </summary>
        /// <param name="name">name of request parameter</param>
        /// <returns>value assigned to the parameter</returns>
        public override String getRequestParameter(String name)
        {
            // Form values win over query values; a name that appears in both returns the form
            // value.
            String result = context.Request.Form[name];
            if (result == null)
            {
                result = context.Request.QueryString[name];
            }
            return result;
        }

        public override void setRequestCharacterEncoding(String str)
        {
            // GetEncoding throws for an unknown name instead of returning null, so the else branch
            // is not reached by a bad name.
            Encoding encoding = Encoding.GetEncoding(str);
            if (encoding != null)
            {
                context.Request.ContentEncoding = encoding;
            }
            else
            {
                throw new ArgumentException("Not a valid Encoding");
            }
        }

        /// <summary>
        /// Gets the parameter from the query string portion of a
        /// GET request.
        /// </summary>
        /// <param name="name">
        /// name of parameter to retrieve
        /// </param>
        /// <returns>
        /// query parameter, or null
        /// </returns>
        public override String getQueryStringParameter(String name)
        {
            return context.Request.QueryString[name];
        }

        /// <summary>
        /// Gets the parameter from the form values portion of a
        /// POST request.
        /// </summary>
        /// <param name="name">
        /// name of parameter to retrieve
        /// </param>
        /// <returns>
        /// form parameter, or null
        /// </returns>
        public override String getFormParameter(String name)
        {
            return context.Request.Form[name];
        }

        /// <summary>
        /// Returns the query string for this request, or null if
        /// there is no query string.
        /// </summary>
        /// <returns>
        /// string of all items in query
        /// </returns>
        public override String getRequestQueryString()
        {
            String query = context.Request.Url.Query;
            
            // Url.Query keeps the leading "?", for example "?a=1&b=2", which becomes "a=1&b=2"; an
            // empty query becomes null.
            if (query.StartsWith("?"))
            {
                query = query.Remove(0, 1);
            }

            if (query == String.Empty)
            {
                query = null;
            }
            return query;
        }

        /// <summary>
        /// Get the path part of the request URI without the context path.
        /// </summary>
        /// <returns>
        /// the path relative to the current context
        /// </returns>
        public override String getRequestPathRelativeToContext()
        {
            String requestPath = null;
            String forwardedContextAttribute =
                (String) getRequestContextAttribute(FORWARDED_CONTEXT_URL_KEY);
            // A forwarded path takes priority over the path the client actually requested.
            if (forwardedContextAttribute != null)
            {
                // The URL was forwarded
                requestPath = (String) forwardedContextAttribute;
            }
            else // the URL was called directly
            {
                // AppRelativeCurrentExecutionFilePath looks like "~/folder/page.aspx"; dropping
                // the "~" leaves "/folder/page.aspx".
                String _RelativePath = context.Request.AppRelativeCurrentExecutionFilePath;
                // Remove the "~" from the start of the path
                if (_RelativePath.StartsWith("~"))
                    _RelativePath = _RelativePath.Substring(1);

                requestPath = _RelativePath;
            }
            return requestPath;
        }

        #endregion

        #region Accessing resources

        /// <summary>
        /// Does a resource exist at the given context path?
        /// </summary>
        /// <param name="contextPath">
        /// the context path to check (eg /index.jsp)
        /// </param>
        /// <returns>
        /// true if there is a resource at the given context path, false otherwise
        /// </returns>
        public override bool contextPathExists(String contextPath)
        {
            // contextPathFile can return null, and this line calls exists on it without a check.
            return contextPathFile(contextPath).exists();
        }

        /// <summary>
        /// Return a reader wrapping the underlying resource attached to the given context path, or null if there is no valid resource.
        /// </summary>
        /// <param name="contextPath">
        /// the context path to resolve (eg /index.jsp)
        /// </param>
        /// <returns>
        /// the attached resource wrapped in a character stream
        /// </returns>
        public override java.io.Reader contextPathResourceReader(String contextPath)
        {
            java.io.Reader reader = null;
            java.io.InputStream inputStream = contextPathResourceInputStream(contextPath);
            if (inputStream != null)
            {
                reader = new java.io.InputStreamReader(inputStream);
            }
            return reader;
        }


        /// <summary>
        /// Returns an InputStream, or null if there is no valid resource.
        /// </summary>
        /// <param name="contextPath">
        /// the context path to resolve (eg /index.jsp)
        /// </param>
        /// <returns>
        /// an InputStream representing the underlying resource
        /// </returns>
        public override java.io.InputStream contextPathResourceInputStream(String contextPath)
        {
            java.io.InputStream inputStream = null;
            if (contextPath != null)
            {
                java.io.File file = contextPathFile(contextPath);
                if (file.exists())
                {
                    inputStream = new java.io.BufferedInputStream(new java.io.FileInputStream(file));
                }
            }
            return inputStream;
        }


        /// <summary>
        /// Return a string array of all the resources at the given context path.
        /// Paths ending in / indicate a directory, otherwise indicates a file.
        /// </summary>
        /// <param name="contextPath">
        /// the context path to look for resources(eg $Session($CONTEXT_PATH$)/$Session($SKIN$)/)
        /// </param>
        /// <returns>
        /// list of contents at the context path
        /// </returns>
        public override String[] listResourcePath(String contextPath)
        {
            // The physical root is mapped so its length can be cut off the front of each listed
            // entry, turning absolute disk paths back into context paths.
            String rootContextPath = contextPathToLocalPath("/").TrimEnd('/', '\\');
            String listContextPath = contextPathToLocalPath(contextPath);
            if (listContextPath == null)
            {
                return new String[0];
            }

            String[] files;
            try
            {
                // A missing or unreadable folder yields an empty list instead of an exception;
                // folders are handled the same way below.
                files = System.IO.Directory.GetFiles(listContextPath);
            }
            catch (Exception)
            {
                files = new String[0];
            }

            String[] directories;
            try
            {
                directories = System.IO.Directory.GetDirectories(listContextPath);
            }
            catch (Exception)
            {
                directories = new String[0];
            }

            // Files come first, then folders; folders get a trailing "/" so callers can tell them
            // apart, for example "/skins/" beside "/skins/a.css".
            String[] paths = new String[files.Length + directories.Length];
            for (int _Index = 0; _Index < files.Length; _Index++)
            {
                paths[_Index] = files[_Index].Substring(rootContextPath.Length).Replace(System.IO.Path.DirectorySeparatorChar, '/');
            }
            for (int _Index = 0; _Index < directories.Length; _Index++)
            {
                paths[_Index + files.Length] = directories[_Index].Substring(rootContextPath.Length).Replace(System.IO.Path.DirectorySeparatorChar, '/') + "/";
            }

            return paths;
        }

        /// <summary>
        /// Gets the configuration property from the application settings
        /// of web.config or machine.config.
        /// When not found, a null is returned as the config value
        /// </summary>
        /// <param name="name">name of configuration to retrieve</param>
        /// <returns>
        /// value assigned to configration or null if not found.
        /// </returns>
        public override String getConfigurationAttribute(String name)
        {
            return WebConfigurationManager.AppSettings[name];
        }

        /// <summary>
        /// Gets the physical path of a context path.
        /// </summary>
        /// <param name="contextPath">the context path</param> 
        /// <returns>the physical file placeholder. can return null for context path
        ///          that does not point to a valid path</returns>
        private java.io.File contextPathFile(String contextPath)
        {
            String _Path = contextPathToLocalPath(contextPath);
            return _Path == null ? null : new java.io.File(_Path);
        }

        /// <summary>
        /// Convert the given context path to its current physical path.
        /// </summary>
        /// <param name="contextPath">context path</param>
        /// <returns>physical path</returns>
        private String contextPathToLocalPath(String contextPath)
        {
            // Paths are made to start with "/" and then prefixed with "~" so MapPath resolves them
            // from the application root, for example "index.jsp" becomes "~/index.jsp".
            return context.Server.MapPath ("~" + canonicaliseContextPath(contextPath));
        }

        /// <summary>
        /// Get the contextPath - all context paths should start with a /.
        /// </summary>
        /// <param name="contextPath">context path</param>
        /// <returns>the canoncialized context path</returns>
        private String canonicaliseContextPath(String contextPath)
        {
		    // A null context path throws here.
		    if (! contextPath.StartsWith("/")) {
			    contextPath = "/" + contextPath;
            }
            return contextPath;
        }
        #endregion

        #region Cookie Handling

        /// <summary>
        /// Get an string array of all the cookie names
        /// </summary>
        /// <returns>string array</returns>
        public override String[] getCookieNames()
        {
            return context.Request.Cookies.AllKeys;
        }

        /// <summary>
        /// Get an array of cookies
        /// </summary>
        /// <returns>cookies array</returns>
        public override WebCookie[] getCookies()
        {
            List<WebCookie> cookieList = new List<WebCookie>();
            HttpCookie httpCookie;
            // Enumerating the request cookie collection yields names; a name sent more than once
            // is read back through the indexer as one cookie.
            foreach (String key in context.Request.Cookies)
            {
                httpCookie = context.Request.Cookies[key];
                cookieList.Add(createWebCookie(httpCookie));
            }
            return cookieList.ToArray();
        }

        /// <summary>
        /// Get a cookie with a specified name. If no cookie is found; null is returned
        /// </summary>
        /// <param name="name">cookie name</param>
        /// <returns>cookie</returns>
        public override WebCookie getCookie(String name)
        {
            HttpCookie httpCookie = context.Request.Cookies[name];
            if (httpCookie == null)
            {
                return null;
            }
            return createWebCookie(httpCookie);
        }

        /// <summary>
        /// Get a cookie with a specified name. If no cookie is found; null is returned
        /// This method also ignores case sensitivity.
        /// </summary>
        /// <param name="name">cookie name</param>
        /// <returns>cookie</returns>
        public override WebCookie getCookieIgnoreCase(String name)
        {
            WebCookie webCookie = null;
            HttpCookie httpCookie;
            foreach (String key in context.Request.Cookies)
            {
                httpCookie = context.Request.Cookies[key];
                // The last argument makes the comparison ignore case; the first match wins.
                if (String.Compare(httpCookie.Name, name, true) == 0)
                {
                    webCookie = createWebCookie(httpCookie);
                    break;
                }
            }
            return webCookie;
        }

        /// <summary>
        /// Add a cookie to the web session
        /// </summary>
        /// <param name="cookie">cookie to add</param>
        /// <param name="persistent">add a persistent cookie or not</param>
        public override void addCookie(WebCookie cookie, bool persistent)
        {
            if (cookie != null)
            {
                // A null cookie is ignored, so nothing is added to the response.
                HttpCookie httpCookie = extractWebCookie(cookie);
                if (persistent)
                {
                    // Persistent cookies last one year from the server's local time; without a set
                    // expiry the cookie lasts only for the browser session.
                    httpCookie.Expires = DateTime.Now.AddYears(1);
                }
                context.Response.AppendCookie(httpCookie);
            }
        }
        #endregion

        /// <summary>
        /// Get list of locales for the request with most preferred locale first.
        /// </summary>
        /// <returns>locales of request</returns>
        public override Locale[] getLocalesFromRequest()
        {
            String[] userLangs = context.Request.UserLanguages;
            java.util.ArrayList locales = new java.util.ArrayList();
            if (userLangs != null)
            {
                
                for (int i = 0; i < userLangs.Length; i++)
                {
                    // Each Accept-Language entry may carry a weight such as "en-US;q=0.8"; only
                    // the part before ";" is parsed, and the order sent by the client is kept.
                    String[] userLang = Strings.split(userLangs[i], ';');
                    Locale locale = Locales.fromString(userLang[0], '-');
                    // Language tags the parser cannot read are skipped instead of failing the
                    // request.
                    if (locale != null)
                    {
                        locales.add(locale);
                    }
                }
            }
            // With no Accept-Language header the result is an empty array, not null.
            return (Locale[])locales.toArray(new Locale[0]);
        }

        /// <summary>
        /// Get the address of the client
        /// </summary>
        /// <returns>address of client</returns>
        public override String getUserHostAddress()
        {
            return context.Request.UserHostAddress;
        }

        #region Session Context

        /// <summary>
        /// Get the named attributes from session context.
        /// </summary>
        /// <returns>attributes in string array of names</returns>
        public override String[] getSessionAttributeNames()
        {
            return stringArrayFromNameCollection(
                context.Session.Keys);
        }

        /// <summary>
        /// Get the named attributes in session context
        /// </summary>
        /// <param name="name">name of attribute</param>
        /// <returns>attribute or null</returns>
        public override Object getSessionAttribute(String name)
        {
            return context.Session[name];
        }

        /// <summary>
        /// Set an attribute in the session context with the given value
        /// </summary>
        /// <param name="name">name of attribute</param>
        /// <param name="value">value to assing to attribute</param>
        public override void setSessionAttribute(String name, Object value)
        {
            context.Session[name] = value;
        }

        #endregion

        #region Response Context

        /// <summary>
        /// Sets the status code to set on the response.
        /// </summary>
        /// <param name="status">status code to set in response</param>
        public override void setResponseStatus(int status)
        {
            context.Response.StatusCode = status;
        }

        /// <summary>
        /// Sets the status code to set on the response with a custom message.
        /// </summary>
        /// <param name="status">status code to set in response</param>
        /// <param name="statusMessage">A custom display message</param>
        public override void setResponseStatus(int status, String statusMessage)
        {
            context.Response.StatusCode = status;
            // A null message keeps the default description for the status code.
            if (statusMessage != null)
            {
                context.Response.StatusDescription = statusMessage;
            }
        }

        /// <summary>
        /// Appends headers to the web response
        /// </summary>
        /// <param name="name">name of header</param>
        /// <param name="value">value of header</param>
        public override void appendResponseHeader(String name, String value)
        {
            try
            {
                context.Response.AppendHeader(name, value);
            }
            catch (HttpException e)
            {
                // AppendHeader throws HttpException once headers have been sent; this is turned
                // into the Java exception type the framework expects.
                throw new java.lang.IllegalStateException(e.Message);
            }
        }

        /// <summary>
        /// Sets the content type header on the response.
        /// </summary>
        /// <param name="type">MIME type of the response</param>
        public override void setResponseContentType(String type)
        {
            context.Response.ContentType = type;
        }

        /// <summary>
        /// Writes to the response
        /// </summary>
        /// <param name="text">text to write to response</param>
        public override void writeToResponse(String text)
        {
            context.Response.Write(text);
        }
        /// <summary>
        /// Tells the browser and any proxy not to keep the response.
        /// </summary>
        public override void setNoCaching()
        {
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            context.Response.Cache.SetNoStore();
            context.Response.AppendHeader("Pragma", "no-cache");
            context.Response.Expires = -1;
        }
        #endregion

        #region Session Related
        /// <summary>
        /// Invalidates the session.
        /// </summary>
        public override void abandonSession()
        {
            context.Session.Abandon();
        }

        /// <summary>
        /// Retrieves the session timeout in minutes.
        /// </summary>
        /// <returns>timeout in minutes</returns>
        public override int getSessionTimeoutMinutes()
        {
            return context.Session.Timeout;
        }

        /// <summary>
        /// Sets the session timeout in minutes.
        /// </summary>
        /// <param name="timeout">timeout in minutes</param>
        public override void setSessionTimeoutMinutes(int timeout)
        {
            context.Session.Timeout = timeout;
        }

        /// <summary>
        /// Is this a new session?
        /// </summary>
        /// <returns>true if it is a new session</returns>
        public override bool isNewSession()
        {
            // The session may be null, for example when session state is turned off; that counts
            // as not new instead of throwing. The other session methods have no such check.
            return (context.Session != null && context.Session.IsNewSession);
        }


        #endregion

        #region Utility Functions


        /// <summary>
        /// Utility that turns an NameObjectCollectionBase.KeysCollection into an
        /// array of Strings which allows it to play well with the rest of the Java code
        /// </summary>
        /// <param name="keys">KeyCollection</param>
        /// <returns>String array</returns>
        private String[] stringArrayFromNameCollection(
            System.Collections.Specialized.NameObjectCollectionBase.KeysCollection keys)
        {
            String[] result = new String[keys.Count];
            for (int i = 0; i < keys.Count; i++)
            {
                // Keys are copied by index because KeysCollection is not a string array the
                // Java-side code can use directly.
                result[i] = keys.Get(i);
            }
            return result;
        }

        /// <summary>
        /// Creates the WebCookie using the HttpCookie provided.
        /// </summary>
        /// <param name="httpCookie">HttpCookie containing
        /// extract information</param>
        private WebCookie createWebCookie(HttpCookie httpCookie)
        {
            WebCookie webCookie = new WebCookie();
            webCookie.setName(httpCookie.Name);
            webCookie.setValue(httpCookie.Value);
            webCookie.setDomain(httpCookie.Domain);
            webCookie.setPath(httpCookie.Path);
            webCookie.setSecure(httpCookie.Secure);
            webCookie.setHttpOnly(httpCookie.HttpOnly);
            return webCookie;
        }
        /// <summary>
        /// Extract the cookie in the ASP.NET form.
        /// </summary>
        /// <param name="webCookie">cookie to extract</param>
        /// <returns>extracted HttpCookie</returns>
        private HttpCookie extractWebCookie(WebCookie webCookie)
        {
            // Expires is not copied in either direction; addCookie sets it separately for
            // persistent cookies.
            HttpCookie httpCookie = new HttpCookie(webCookie.getName(), webCookie.getValue());
            httpCookie.Domain = webCookie.getDomain();
            httpCookie.Path = webCookie.getPath();
            httpCookie.Secure = webCookie.getSecure();
            httpCookie.HttpOnly = webCookie.getHttpOnly();
            return httpCookie;
        }

        #endregion
    }
}
