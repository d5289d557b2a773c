/*
 * Declares, as abstract members for each platform's subclass, what the pages need from one HTTP
 * request: reading it, redirecting or forwarding, writing the response, and reaching cookies and
 * the request, session and application scopes. Only getAbsoluteRequestDirectory has a body, and it
 * returns getRequestPath unchanged. MVCController caches its controller through the request scope,
 * and AspPlatformSpecificUtils keeps the self-service id in the session.
 */
using System;
using java.util;

namespace com.obrotro.wi.mvc
{
    /// <summary>
    /// The web server as the pages see it: request, response, cookies and the request, session
    /// and application attribute scopes. Each web platform supplies a subclass.
    /// </summary>
    public abstract class WebAbstraction
    {
        /// <summary>
        /// HTTP status codes the pages set.
        /// </summary>
        public const int SC_UNAUTHORIZED = 401;
        /// <summary>
        /// Only 401 and 500 are named here, as values for setResponseStatus.
        /// </summary>
        public const int SC_INTERNAL_SERVER_ERROR = 500;

        public abstract String getRequestURL();
        public abstract String getRequestPath();
        public abstract String getRequestBody();
        public abstract bool isGetRequest();
        public abstract bool isPostRequest();
        public abstract String getBaseURL();
        public abstract void clientRedirectToUrl(String url);
        public abstract void clientRedirectToContextUrl(String url);
        public abstract void serverForwardToContextUrl(String url);
        public abstract String[] getApplicationAttributeNames();
        public abstract Object getApplicationAttribute(String attribute);
        public abstract void setApplicationAttribute(String attribute, Object value);
        public abstract String getApplicationPath();
        public abstract Object getRequestContextAttribute(String key);
        /// <summary>
        /// MVCController's getCachedController and setCachedController go through this pair with
        /// one fixed key, and cast what comes back to MVCController.
        /// </summary>
        public abstract void setRequestContextAttribute(String key, Object model);
        public abstract String getRequestHeader(String name);
        public abstract String[] getRequestHeaders();
        public abstract String getRequestParameter(String name);
        public abstract void setRequestCharacterEncoding(String str);
        public abstract String getQueryStringParameter(String name);
        public abstract String getFormParameter(String name);
        public abstract String getRequestQueryString();
        public abstract String getRequestPathRelativeToContext();
        public abstract bool contextPathExists(String contextPath);
        public abstract java.io.Reader contextPathResourceReader(String contextPath);
        public abstract java.io.InputStream contextPathResourceInputStream(String contextPath);
        public abstract String[] listResourcePath(String contextPath);
        /// <summary>
        /// checkForSessionFixation reads AUTH:SESSION_ERROR_URL with this and redirects to "/" when
        /// it gives null, so a missing setting must come back as null.
        /// </summary>
        public abstract String getConfigurationAttribute(String name);
        public abstract String[] getCookieNames();
        public abstract WebCookie[] getCookies();
        public abstract WebCookie getCookie(String name);
        public abstract WebCookie getCookieIgnoreCase(String name);
        public abstract void addCookie(WebCookie cookie, bool persistent);
        public abstract Locale[] getLocalesFromRequest();
        public abstract String getUserHostAddress();
        public abstract String[] getSessionAttributeNames();
        public abstract Object getSessionAttribute(String name);
        /// <summary>
        /// AspPlatformSpecificUtils sets null here to forget the self-service id when that cookie
        /// is expired.
        /// </summary>
        public abstract void setSessionAttribute(String name, Object value);
        public abstract void setResponseStatus(int status);
        public abstract void setResponseStatus(int status, String statusMessage);
        public abstract void appendResponseHeader(String name, String value);
        public abstract void setResponseContentType(String type);
        public abstract void writeToResponse(String text);
        /// <summary>
        /// Called when the self-service cookie does not match the session, and on logout without a
        /// gateway ticket.
        /// </summary>
        public abstract void abandonSession();
        public abstract int getSessionTimeoutMinutes();
        public abstract void setSessionTimeoutMinutes(int timeout);
        public abstract bool isNewSession();

        /// <summary>
        /// Tells the browser and proxies not to keep the response.
        /// </summary>
        public abstract void setNoCaching();

        /// <summary>
        /// The absolute path of the request (from the server root), which ends with the requested
        /// page.
        /// </summary>
        public virtual String getAbsoluteRequestDirectory()
        {
            return getRequestPath();
        }
    }
}
