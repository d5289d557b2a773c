/*
 * Answers each request by server-side transferring it to the page named in the REDIRECTION_PAGE
 * app setting, so the browser's URL does not change.
 */
using System.Web;
using System.Configuration;

namespace com.obrotro.pnagent
{
    public class RedirectionHandler : IHttpHandler
    {
        private string redirectPage = ConfigurationManager.AppSettings["REDIRECTION_PAGE"];


        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            context.Server.Transfer(redirectPage);
        }

        public bool IsReusable
        {
            // Reuse works because the only field is read once per instance, at construction.
            get { return true; }
        }

        #endregion
    }
}
