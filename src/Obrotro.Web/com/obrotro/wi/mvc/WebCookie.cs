/*
 * A mutable holder for one cookie's name, value, domain, path, and secure and HTTP-only flags. It
 * is filled through setters and read back through getters, with nothing checked or derived. It is
 * the cookie type that WebAbstraction's getCookie, getCookies and addCookie work with.
 */
using System;

namespace com.obrotro.wi.mvc
{
    /// <summary>
    /// A cookie as the pages see it, independent of the web platform.
    /// </summary>
    public class WebCookie
    {
        private String name;
        private String value;
        private String domain;
        private String path;
        private bool secure;
        private bool httpOnly;

        /// <summary>
        /// Leaves every string null and both flags false, so any part the caller does not set stays
        /// at that default.
        /// </summary>
        public WebCookie()
        {
        }

        public virtual String getName()
        {
            return name;
        }

        public virtual void setName(String name)
        {
            this.name = name;
        }

        public virtual String getValue()
        {
            return value;
        }

        public virtual void setValue(String value)
        {
            this.value = value;
        }

        public virtual String getDomain()
        {
            return domain;
        }

        public virtual void setDomain(String domain)
        {
            this.domain = domain;
        }

        public virtual String getPath()
        {
            return path;
        }

        public virtual void setPath(String path)
        {
            this.path = path;
        }

        public virtual bool getSecure()
        {
            return secure;
        }

        public virtual void setSecure(bool secure)
        {
            this.secure = secure;
        }

        public virtual bool getHttpOnly()
        {
            return httpOnly;
        }

        public virtual void setHttpOnly(bool httpOnly)
        {
            this.httpOnly = httpOnly;
        }
    }
}
