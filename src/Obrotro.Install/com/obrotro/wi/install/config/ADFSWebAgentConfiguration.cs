using System;
using com.obrotro.wi.install.config;

/*
* Contains configuration specific to the ADFS Web Interface site
* running in conjunction with the WebAgent
*/

namespace com.obrotro.wi.install.config
{
	/// <summary>
	/// Holds the URLs and cookie settings for an ADFS site running with the WebAgent. All URLs and
	/// the cookie path start null and stay null until they are set.
	/// </summary>
	public class ADFSWebAgentConfiguration
	{
		private System.String serviceUrl;
		private System.String returnUrl;
		private System.String cookiePath;
		private System.String cookieDomain;
		/// <summary>
		/// The default domain is a single space rather than null or empty, so a caller reading it
		/// before it is set always gets a non-null, non-empty value.
		/// </summary>
		private const System.String DEFAULT_COOKIE_DOMAIN = " ";
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public ADFSWebAgentConfiguration()
		{
			this.serviceUrl = null;
			this.returnUrl = null;
			this.cookiePath = null;
			this.cookieDomain = DEFAULT_COOKIE_DOMAIN;
		}
		
		/// <summary>
		/// Retrieve the URL pointing to the ADFS Restricted service
		/// </summary>
		/// <returns>the URL pointing to the ADFS restricted service</returns>
		public virtual System.String getServiceUrl()
		{
			return this.serviceUrl;
		}
		
		/// <summary>
		/// Set the URL pointing to the ADFS restricted service
		/// </summary>
		/// <param name="url">the URL pointing to the ADFS restricted service</param>
		public virtual void setServiceUrl(System.String url)
		{
			this.serviceUrl = url;
		}
		
		/// <summary>
		/// Retrieve the URL pointing to the return URL
		/// </summary>
		/// <returns>the URL pointing to the return URL</returns>
		public virtual System.String getReturnUrl()
		{
			return this.returnUrl;
		}
		
		/// <summary>
		/// Set the URL pointing to the return URL
		/// </summary>
		/// <param name="url">the URL pointing to the return URL</param>
		public virtual void setReturnUrl(System.String url)
		{
			this.returnUrl = url;
		}
		
		/// <summary>
		/// Retrieves the cookie path
		/// </summary>
		/// <returns>cookie path</returns>
		public virtual System.String getCookiePath()
		{
			return this.cookiePath;
		}
		
		/// <summary>
		/// Sets the cookie path
		/// </summary>
		/// <param name="path">the cookie path</param>
		public virtual void setCookiePath(System.String path)
		{
			this.cookiePath = path;
		}
		
		/// <summary>
		/// Retrieves the cookie domain
		/// </summary>
		/// <returns>cookie domain</returns>
		public virtual System.String getCookieDomain()
		{
			return this.cookieDomain;
		}
		
		/// <summary>
		/// Sets the cookie domain
		/// </summary>
		/// <param name="domain">the cookie domain</param>
		public virtual void setCookieDomain(System.String domain)
		{
			this.cookieDomain = domain;
		}
		
	}
}
