/*
 * Holds one message for a message screen: the constructor stores its priority, subject and body,
 * and three virtual getters read them back, with no other code here changing the fields.
 */
using System;
using com.obrotro.wing;

namespace com.obrotro.wi.pageutils
{
    public class MessageScreenMessage
    {
        // The constructor sets all the attributes
        public MessageScreenMessage(MessageType priority, String subject, String body)
        {
            this.priority = priority;
            this.subject = subject;
            this.body = body;
        }
        /// <summary>
        /// Being virtual, these getters can be overridden so that a subclass returns values other
        /// than the stored fields.
        /// </summary>
        public virtual MessageType getPriority()
        {
            return priority;
        }
        public virtual String getSubject()
        {
            return subject;
        }
        public virtual String getBody()
        {
            return body;
        }


        // Attributes:
        private MessageType priority;

        // Notification fields:
        private String subject;
        private String body;
    }
}
