using System;
namespace com.obrotro.wi.controlutils
{
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
public partial class MessageUtils {
    /// <summary>
    /// The default length of a message summary, when the bundle's "MaxMessageSummaryChars" is not
    /// a positive number.
    /// </summary>
    private const int DEFAULT_MAX_MESSAGE_SUMMARY_CHARS = 50;
    /// <summary>
    /// How many characters of a message's subject its summary shows: the resource bundle's
    /// "MaxMessageSummaryChars", read once and kept.
    /// </summary>
    private static int getMaxMessageSummaryChars(WIContext wiContext) {
        if (maxMessageSummaryChars <= 0) {
            maxMessageSummaryChars = ApplistUtils.parsePositiveInteger(wiContext.getString("MaxMessageSummaryChars"), DEFAULT_MAX_MESSAGE_SUMMARY_CHARS);
        }
        return maxMessageSummaryChars;
    }
}
}
