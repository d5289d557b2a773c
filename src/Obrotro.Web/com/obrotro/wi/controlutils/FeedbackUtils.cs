/*
 * Moves user feedback messages between requests and onto a page's feedback control. On the
 * receiving side, setupFeedback takes at most one message from the request: a launch error kept in
 * session, a message stored under an id in a per-session FeedbackStore, or one built from request
 * parameters. It then applies configuration-driven warnings. On the sending side, getFeedbackUrl
 * puts a message in the same session store and appends its id to a URL, so the next request's
 * query string leads back to it. Both sides reach the store through getFeedbackStore, which
 * creates it in session on first use.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp;
namespace com.obrotro.wi.controlutils
{
using com.obrotro.wi.mvc;
using com.obrotro.wi.controls;
using java.util;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.pageutils;
public class FeedbackUtils {
    private const System.String QSTR_MESSAGE_ID = "CTX_MessageId";
    private const System.String SESSION_FEEDBACK_STORE = "sessionFeedbackStore";
    public static void  setupFeedback(WIContext wiContext, FeedbackControl feedbackControl) {
        // Order matters here. The persistent step runs second, so its streaming warnings apply
        // only when the query string gave no feedback, while the disaster-recovery warning is set
        // regardless of what came before.
        setFeedbackFromQueryString(wiContext, feedbackControl);
        setPersistentFeedback(wiContext, feedbackControl);
    }
    private static void  setFeedbackFromQueryString(WIContext wiContext, FeedbackControl feedbackControl) {
        if (feedbackControl == null) {
            return ;
        }
        WebAbstraction webAbstraction = wiContext.getWebAbstraction();
        FeedbackMessage feedbackMessage = (FeedbackMessage) null;
        // An embedded-resource launch error takes precedence over any message id. The message
        // comes from session under LaunchFileErrorKey and falls back to a generic launch error;
        // the session launch data is then cleared.
        if (System.String.Equals("yes", webAbstraction.getQueryStringParameter("CTX_EmbeddedResourceError"), StringComparison.OrdinalIgnoreCase)) {
            feedbackMessage = (FeedbackMessage) (webAbstraction.getSessionAttribute("LaunchFileErrorKey"));
            if (feedbackMessage == null) {
                feedbackMessage = new FeedbackMessage(MessageType.ERROR, "GeneralAppLaunchError");
            }
            LaunchUtilities.clearSessionLaunchData(wiContext);
        } else {
            System.String key = webAbstraction.getQueryStringParameter(QSTR_MESSAGE_ID);
            if (!com.obrotro.wing.util.Strings.isEmpty(key)) {
                feedbackMessage = getFeedbackStore(wiContext).get(key);
                // Transient messages are removed after one read, so a second request with the same
                // id finds nothing. Other messages stay in the store and appear on every request
                // carrying that id.
                if (feedbackMessage != null && feedbackMessage.isTransient()) {
                    getFeedbackStore(wiContext).remove(key);
                }
            } else {
                feedbackMessage = buildFeedbackFromQueryString(wiContext);
            }
        }
        if (feedbackMessage != null) {
            feedbackControl.setFeedback(feedbackMessage);
        }
    }
    /// <summary>
    /// Returns null unless MessageType.fromString gives a non-null type and the key is non-empty.
    /// Type and key come through getRequestParameter, while the argument and log id are read from
    /// the query string and HTML-escaped. A non-empty argument becomes a one-element array; an
    /// empty one gives null.
    /// </summary>
    private static FeedbackMessage buildFeedbackFromQueryString(WIContext wiContext) {
        FeedbackMessage feedbackMessage = null;
        WebAbstraction webAbstraction = wiContext.getWebAbstraction();
        System.String s = webAbstraction.getRequestParameter("CTX_MessageType");
        MessageType messageType = MessageType.fromString(s);
        System.String messageKey = webAbstraction.getRequestParameter("CTX_MessageKey");
        if (messageType != null && !com.obrotro.wing.util.Strings.isEmpty(messageKey)) {
            System.String arg = com.obrotro.wing.util.WebUtilities.escapeHTML(webAbstraction.getQueryStringParameter("CTX_MessageArgs"));
            System.String[] messageArguments = com.obrotro.wing.util.Strings.isEmpty(arg)?null:new System.String[]{arg};
            System.String logMessageKey = com.obrotro.wing.util.WebUtilities.escapeHTML(webAbstraction.getQueryStringParameter("CTX_LogEventID"));
            feedbackMessage = new FeedbackMessage(messageType, messageKey, messageArguments, logMessageKey, Include.getSuffixFromMessageKey(wiContext, messageKey));
        }
        return feedbackMessage;
    }
    private static void  setPersistentFeedback(WIContext wiContext, FeedbackControl feedbackControl) {
        if (feedbackControl == null) {
            return ;
        }
        // Streaming warnings are considered only when the REMOTE access method is disabled and no
        // feedback is set yet. The OS check runs first, so a client lacking both OS and browser
        // support gets only the OS warning.
        if (!wiContext.getConfiguration().getAppAccessMethodConfiguration().isEnabledAppAccessMethod(com.obrotro.wing.types.AppAccessMethod.REMOTE) && !feedbackControl.isFeedbackSet()) {
            if (!Include.getOsRadeCapable(wiContext.getClientInfo(), wiContext.getUserEnvironmentAdaptor())) {
                feedbackControl.setFeedback(new FeedbackMessage(MessageType.WARNING, "StreamingOptionDisabledNoOsSupport"));
            } else if (!Include.getBrowserRadePluginCapable(wiContext.getClientInfo(), wiContext.getUserEnvironmentAdaptor())) {
                feedbackControl.setFeedback(new FeedbackMessage(MessageType.WARNING, "StreamingOptionDisabledNoBrowserSupport"));
            }
        }
        if (DisasterRecoveryUtils.isDisasterRecoveryInUse(wiContext)) {
            feedbackControl.setFeedback(new FeedbackMessage(MessageType.WARNING, "DisasterRecoveryInUse"));
        }
    }
    public static System.String getFeedbackUrl(WIContext wiContext, FeedbackMessage message, System.String url) {
        // A null message or an empty url is rejected. For url "home.aspx" and store key k the
        // result is "home.aspx?CTX_MessageId=k"; for "home.aspx?x=1" it is
        // "home.aspx?x=1&CTX_MessageId=k".
        if (message == null || com.obrotro.wing.util.Strings.isEmpty(url)) {
            throw new java.lang.IllegalArgumentException("Cannot have null arguments");
        }
        System.String key = getFeedbackStore(wiContext).put(message);
        System.String feedbackParameter = QSTR_MESSAGE_ID + "=" + key;
        bool queryParameterExists = url.IndexOf("?") >= 0;
        System.String leadingCharacter = queryParameterExists?"&":"?";
        System.String result = url + leadingCharacter + feedbackParameter;
        return result;
    }
    /// <summary>
    /// Synchronized on a static method locks on the type, so only one caller at a time, across all
    /// sessions, checks for and creates the store. Two concurrent requests of one session therefore
    /// share a single store rather than each creating one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    private static FeedbackStore getFeedbackStore(WIContext wiContext) {
        WebAbstraction webAbstraction = wiContext.getWebAbstraction();
        {
            FeedbackStore feedbackStore = (FeedbackStore) (webAbstraction.getSessionAttribute(SESSION_FEEDBACK_STORE));
            if (feedbackStore == null) {
                feedbackStore = new FeedbackStore();
                webAbstraction.setSessionAttribute(SESSION_FEEDBACK_STORE, feedbackStore);
            }
            return feedbackStore;
        }
    }
    new public virtual System.Object MemberwiseClone() {
        return base.MemberwiseClone();
    }
    override public System.String ToString() {
        return base.ToString();
    }
}
}
