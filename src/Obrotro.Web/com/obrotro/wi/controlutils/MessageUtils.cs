/*
 * Gathers warning messages for the messages screen and shortens message subjects into list
 * summaries. populate adds password-expiry, install and save-launch-file messages in that order,
 * and each helper decides on its own whether anything applies. getSummary caps a subject at the
 * length getMaxMessageSummaryChars returns and marks cut text with an ellipsis.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.controlutils
{
using com.obrotro.wi.mvc;
using com.obrotro.wi.controls;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
public partial class MessageUtils {
    private static int maxMessageSummaryChars;
    public static void  populate(WIContext wiContext, MessagesControl viewControl, bool loggedIn) {
        addPasswordExpiryWarningMessage(wiContext, viewControl);
        addInstallMessage(wiContext, viewControl);
        addSaveLaunchFileToDiskMessage(wiContext, viewControl);
    }
    private static void  addSaveLaunchFileToDiskMessage(WIContext wiContext, MessagesControl viewControl) {
        MPSClientType selectedRemoteClient = Include.getSelectedRemoteClient(wiContext);
        bool showSaveLaunchFileToDisk = false;
        // The save-to-disk warning needs the local client selected with no scripted launch
        // possible. It is added only for a secure connection from Internet Explorer on 32- or
        // 64-bit Windows.
        if (selectedRemoteClient == MPSClientType.LOCAL_ICA && !Include.getWizardState(wiContext).isScriptedLocalIcaLaunchPossible()) {
            showSaveLaunchFileToDisk = true;
        }
        if (Include.isClientConnectionSecure(wiContext.getUserEnvironmentAdaptor()) && (wiContext.getClientInfo().osWin32() || wiContext.getClientInfo().osWin64()) && wiContext.getClientInfo().isIE()) {
            if (showSaveLaunchFileToDisk) {
                // The same localised text serves as both subject and details.
                viewControl.addMessage(new MessageScreenMessage(MessageType.WARNING, wiContext.getString("SaveLaunchFileToDisk"), wiContext.getString("SaveLaunchFileToDisk")));
            }
        }
    }
    private static void  addInstallMessage(WIContext wiContext, MessagesControl viewControl) {
        MessageScreenMessage[] messages = Install.getMessages(wiContext);
        for (int i = 0;i < messages.Length; i++ ) {
            viewControl.addMessage(messages[i]);
        }
    }
    private static void  addPasswordExpiryWarningMessage(WIContext wiContext, MessagesControl viewControl) {
        if (PasswordExpiryWarningUtils.warnUser(wiContext)) {
            System.String messageStr = PasswordExpiryWarningUtils.getExpiryDaysAsSentence(wiContext);
            // The details repeat the expiry sentence and add a link to the change-password page.
            // The plain sentence alone is the subject, so summaries carry no link markup.
            System.String detailsStr = messageStr + " <a id=\"chgPwdLink\" href='" + Constants.PAGE_CHANGE_PASSWD + "'>" + wiContext.getString("PwdExpWarnLink") + "</a>";
            viewControl.addMessage(new MessageScreenMessage(MessageType.WARNING, messageStr, detailsStr));
        }
    }
    public static System.String getSummary(WIContext wiContext, MessageScreenMessage message) {
        System.String messageSummary;
        System.String subject = message.getSubject();
        // With a limit of 9, "Password expires soon" is cut to "Password ", trimmed to "Password",
        // and returned as "- Password...". A subject of 9 or fewer characters is used whole, as "-
        // " plus the subject.
        if (subject.Length <= getMaxMessageSummaryChars(wiContext)) {
            messageSummary = subject;
        } else {
            messageSummary = subject.Substring(0, getMaxMessageSummaryChars(wiContext)).Trim() + "...";
        }
        System.String summary = "- " + messageSummary;
        return summary;
    }
    new public virtual System.Object MemberwiseClone() {
        return base.MemberwiseClone();
    }
    override public System.String ToString() {
        return base.ToString();
    }
}
}
