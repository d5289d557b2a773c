/*
 * Holds the single feedback message shown to the user and the settings for the session timeout
 * warning. setFeedback keeps one message at a time and replaces it only when forced, when none is
 * set, or when the new message outranks the current one. getFeedbackCssClass maps the kept
 * message's type to a style through a static table. setTimeoutAlert derives the warning time from
 * the session timeout.
 */
using System;
using java.util;

using com.obrotro.wi.controlutils;
using com.obrotro.wi.mvc;

namespace com.obrotro.wi.controls
{
    public partial class FeedbackControl
    {
        private FeedbackMessage message;

        private int advanceWarningMins;
        private int warningTimeoutMins;
        private int alertIntervalMins;
        private bool showTimeoutWarning;
        /// <summary>
        /// Built once for the class. A message type with no entry, or no message at all, gives a
        /// null CSS class.
        /// </summary>
        private static readonly HashMap FEEDBACK_STYLES = createFeedbackStyleMap();

        public virtual String getFeedbackCssClass()
        {
            String feedbackStyle = null;

            if (message != null)
            {
                feedbackStyle = (String)FEEDBACK_STYLES.get(message.getType());
            }

            return feedbackStyle;
        }

        public virtual void setFeedback(FeedbackMessage newMessage)
        {
            setFeedback(newMessage, false);
        }

        public virtual void setFeedback(FeedbackMessage newMessage, bool @override)
        {
            if (newMessage == null)
            {
                throw new java.lang.IllegalArgumentException("new message cannot be null");
            }

            // A new message that is not higher priority than the one already set is dropped unless
            // override is true.
            if (@override || !isFeedbackSet() || newMessage.isHigherPriorityThan(message))
            {
                message = newMessage;
            }
        }

        public virtual FeedbackMessage getFeedback()
        {
            return message;
        }

        public virtual bool isFeedbackSet()
        {
            return (message != null);
        }

        public virtual int getAdvanceWarningMins()
        {
            return advanceWarningMins;
        }
        public virtual void setAdvanceWarningMins(int value)
        {
            advanceWarningMins = value;
        }

        public virtual int getAlertIntervalMins()
        {
            return alertIntervalMins;
        }
        public virtual void setAlertIntervalMins(int value)
        {
            alertIntervalMins = value;
        }

        public virtual int getWarningTimeoutMins()
        {
            return warningTimeoutMins;
        }
        public virtual void setWarningTimeoutMins(int value)
        {
            warningTimeoutMins = value;
        }

        public virtual bool getShowTimeoutWarning()
        {
            return showTimeoutWarning;
        }
        public virtual void setShowTimeoutWarning(bool value)
        {
            showTimeoutWarning = value;
        }

        public virtual void setTimeoutAlert(WebAbstraction web)
        {
            // With a 20 minute session, timeoutMins is 19 and the advance warning stays at 5, so
            // warningTimeoutMins becomes 14.
            int timeoutMins = web.getSessionTimeoutMinutes() - 1; // Give them a 1 minute buffer
            if (timeoutMins < 5)
            {
                // For a 4 minute session, timeoutMins is 3, so the advance warning is overwritten
                // to 3 and warningTimeoutMins becomes 0.
                setAdvanceWarningMins(timeoutMins); // If they don't have at least five minutes, we want to show them at least once
            }

            int warningMins = timeoutMins - getAdvanceWarningMins();
            setWarningTimeoutMins(warningMins);
        }

        public FeedbackControl()
        {
            message = null;

            advanceWarningMins = 5; // DEFAULT
            warningTimeoutMins = 0;
            alertIntervalMins = 1;
            showTimeoutWarning = true;
        }
    }
}
