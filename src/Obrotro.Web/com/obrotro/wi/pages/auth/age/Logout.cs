using System;
using com.obrotro.wi.mvc;

namespace com.obrotro.wi.pages.auth.age
{
    /// <summary>
    /// Page that ends the session when the gateway logs the user out.
    /// </summary>
    public class Logout : StandardLayout
    {
        public Logout(WIContext wiContext)
            : base(wiContext)
        {
        }

        /// <summary>
        /// Abandons the session identified by the gateway ticket when gateway integration is enabled.
        /// </summary>
        /// <returns>Always <c>false</c>.</returns>
        public override System.Boolean performImp()
        {
            if (com.obrotro.wi.pageutils.AGEUtilities.isAGEIntegrationEnabled(wiContext))
            {
                // The "ticket" query parameter picks the session to end. It is passed on unchecked
                // and may be null.
                System.String ticket = wiContext.getWebAbstraction().getQueryStringParameter("ticket");
                wiContext.getUtils().abandonSession(wiContext, ticket);
            }

            // Returning false is the result for every call, whether or not integration is enabled.
            return false;
        }

        public override System.String getBrowserPageTitleKey()
        {
            return null;
        }
    }
}
