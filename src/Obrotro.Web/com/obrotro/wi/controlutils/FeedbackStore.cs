using System;
using com.obrotro.authentication.web;
using com.obrotro.wing.util;

namespace com.obrotro.wi.controlutils
{
    /// <summary>
    /// Stores <see cref="FeedbackMessage"/> instances that should be centrally accessible.
    /// Messages stored in <code>FeedbackStore</code> are accessible across multiple requests.
    /// 
    /// <p>
    /// Instances of this class are threadsafe.
    /// </p>
    /// </summary>
    /// <seealso cref="FeedbackMessage"/>
    public class FeedbackStore
    {
        // Maps IDs to FeedbackMessage objects
        private java.util.Map messages;
        public const int DEFAULT_MAX_CAPACITY = 25;

        /// <summary>
        /// Creates a feedback store with the <see cref="DEFAULT_MAX_CAPACITY"/>.
        /// </summary>
        public FeedbackStore() : this(DEFAULT_MAX_CAPACITY) { }

        /// <summary>
        /// Creates a feedback store with a specified capacity.
        /// </summary>
        /// <param name="maxCapacity">Maximum capacity of this store.</param>
        public FeedbackStore(int maxCapacity)
        {
            // The synchronized wrapper is what makes each single call thread safe. The size limit
            // is enforced by SizeLimitedMap.
            messages = java.util.Collections.synchronizedMap(new SizeLimitedMap(maxCapacity));
        }
        //  Methods

        /// <summary>
        /// Stores a message.
        /// 
        /// <p>
        /// A unique ID is generated for each message and returned to the caller.
        /// </p>
        /// </summary>
        /// <param name="message">Message to store. Cannot be <code>null</code>.</param>
        /// <returns>The generated ID for the message.</returns>
        /// <exception cref="IllegalArgumentException">If message is <code>null</code>.</exception>
        public virtual System.String put(FeedbackMessage message)
        {
            if (message == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have a null message");
            }
            // The id is a random string, so each stored message gets its own key. Only the caller
            // that receives the id can get the message back.
            System.String id = AuthUtilities.createRandomString();
            // put, get and remove throw on null input instead of passing null to the map.
            messages.put(id, (System.Object)message);
            return id;
        }

        /// <summary>
        /// Gets a previously stored message.
        /// </summary>
        /// <param name="id">ID of stored message. Cannot be <code>null</code>.</param>
        /// <returns>Message previously stored by <see cref="put"/> if it exists or <code>null</code> if there is no message with the given ID.</returns>
        /// <exception cref="IllegalArgumentException">If ID is <code>null</code>.</exception>
        /// <seealso cref="put"/>
        /// <seealso cref="remove"/>
        public virtual FeedbackMessage get(System.String id)
        {
            if (id == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have a null ID");
            }
            FeedbackMessage message = (FeedbackMessage)messages.get(id);
            return message;
        }

        /// <summary>
        /// Removes a previously stored message.
        /// 
        /// <p>
        /// No action is taken if no message is stored with the given ID.
        /// </p>
        /// </summary>
        /// <param name="id">ID of message to remove. Cannot be <code>null</code>.</param>
        /// <exception cref="IllegalArgumentException">If <code>id</code> is <code>null</code>.</exception>
        /// <seealso cref="put"/>
        /// <seealso cref="get"/>
        public virtual void remove(System.String id)
        {
            if (id == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have a null ID");
            }
            messages.remove(id);
        }

        /// <summary>
        /// Gets the number of messages currently stored.
        /// </summary>
        /// <returns>The number of messages.</returns>
        public virtual int size()
        {
            return messages.size();
        }
    }
}
