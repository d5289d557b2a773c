/*
 * Builds a new HashMap on each call, with four entries: error, warning, information and success
 * message types, each mapped to its CSS class name.
 */
using System;
using java.util;

using com.obrotro.wing;

namespace com.obrotro.wi.controls
{
    public partial class FeedbackControl
    {
        /// <summary>
        /// The CSS class of each kind of feedback message.
        /// </summary>
        private static HashMap createFeedbackStyleMap()
        {
            HashMap styles = new HashMap();
            styles.put(MessageType.ERROR, "feedbackStyleError");
            styles.put(MessageType.WARNING, "feedbackStyleWarning");
            styles.put(MessageType.INFORMATION, "feedbackStyleInfo");
            styles.put(MessageType.SUCCESS, "feedbackStyleSuccess");
            return styles;
        }
    }
}
