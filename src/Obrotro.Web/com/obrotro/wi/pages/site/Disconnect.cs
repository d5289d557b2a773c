#region Imports

using System;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;

#endregion

namespace com.obrotro.wi.pages.site
{
    /// <summary>
    /// Handles the Disconnect function. This page self-redirects to
    /// <see cref="com.obrotro.wi.pageutils.Constants.PAGE_LOGIN">Constants.PAGE_LOGIN</see> with the appropriate status and message.
    /// </summary>
    public class Disconnect:StandardPage
    {
        /// <summary>
        /// Create a new Disconnect object.
        /// See <see cref="com.obrotro.wi.pageutils.PageUtils.getPage">PageUtils.getPage</see> which creates and initializes an 
        /// instance of this class.  Call <c>perform</c> to cause this object
        /// to execute its defined task.
        /// </summary>
        /// <param name="wiContext"> A complete and initialized context. </param>
        public Disconnect(WIContext wiContext):base(wiContext)
        {					
        }

        /// <summary>
        /// Validates the query session token and performs the action of logging out of the server, 
        /// bubbling up any application faults, and closing the session out.
        /// </summary>
        /// <returns>
        ///     <c>true</c> when the query token check fails, otherwise <c>false</c>.
        /// </returns>
        public override bool performImp()
        {
            // If query token check fails, simply go to the logout page and return. The server session
            // itself is not cleared.  This is done in order not to log user out of other web sites
            if (!SessionToken.checkQueryValid(wiContext.getWebAbstraction()))
                return true;

            // Past this point the session is always abandoned, even when disconnecting fails.
            UserContext userContext = SessionUtils.checkOutUserContext(wiContext);

            FeedbackMessage message = null;

            // Disconnect the sessions only when workspace control is enabled for a non-anonymous user
            if (Include.isWorkspaceControlEnabled(wiContext) && !Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()))
            {
                try
                {
                    SearchStatus searchStatus = userContext.disconnectClientSessions();
                    // A partial result is reported as an error, with separate messages for
                    // temporary and persistent partial outcomes; a full success leaves the message
                    // null.
                    if (searchStatus == SearchStatus.PARTIAL_TEMP)
                        message = new FeedbackMessage(MessageType.ERROR, "WorkspaceControlDisconnectPartialTemp");
                    else if (searchStatus == SearchStatus.PARTIAL_PERSISTENT)
                        message = new FeedbackMessage(MessageType.ERROR, "WorkspaceControlDisconnectPartialPersist");
                }
                catch (AccessTokenException ex)
                {
                    message = new FeedbackMessage(MessageType.ERROR, Utils.getAuthErrorMessageKey(ex));
                }
                catch (ResourceUseException)
                {
                    message = new FeedbackMessage(MessageType.ERROR, "DisconnectError");
                }
            }
            else
            {
                // The disconnect function reached without workspace control, or by an anonymous
                // user, is logged as an internal error and the log event id is attached to the
                // message.
                message = new FeedbackMessage(MessageType.ERROR, "DisconnectError");

                String eventId = wiContext.log(MessageType.ERROR, "DisconnectInternalError");
                message.setLogEventId(eventId);
            }

            // A null message passes null type and key, which means a logout with no feedback.
            MessageType type = message == null ? null : message.getType();
            String key = message == null ? null : message.getKey();
            UIUtils.handleLogout(wiContext, type, key, false);
            
            // The user context goes back before the session is abandoned.
            SessionUtils.returnUserContext(userContext);

            // End the Server Session
            wiContext.getWebAbstraction().abandonSession();
            
            // Logout the Web session
            StatusMessage status = wiContext.getUtils().doFederatedLogout(wiContext);

            // A redirect happens only when federated logout returns a status; either way false is
            // returned.
            if (status != null)
            {
                String logoutTarget = UIUtils.getLoggedOutRedirectURL(wiContext, status.getType(), status.getDisplayMessageKey(), status.getDisplayMessageArg(), null);
                wiContext.getWebAbstraction().clientRedirectToUrl(logoutTarget);
            }

            return false;
        }
    }
}
