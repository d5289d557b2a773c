using System;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.mvc;

namespace com.obrotro.wi.controlutils
{
    /// <summary>
    /// Unit of feedback to the user.
    /// 
    /// <p>
    /// <code>FeedbackMessage</code> instances associate a message type, a user-displayable
    /// message key with its arguments, an optional log event ID and an optional suffix.
    /// </p>
    /// </summary>
	public class FeedbackMessage
    {
        private MessageType type;
        private System.String key;
        private System.String[] args;
        private System.String logEventId;
        private System.String suffix;
        private bool transient_Renamed;

        public FeedbackMessage(MessageType type, System.String key)
            : this(type, key, null, null, null)
        {
        }

        public FeedbackMessage(MessageType type, System.String key, System.String[] args)
            : this(type, key, args, null, null)
        {
        }

        public FeedbackMessage(MessageType type, System.String key, System.String[] args, System.String logEventId, System.String suffix)
        {
            // Fields are set to defaults first, then passed through the setters, so the null
            // checks on type and key and the hex check on logEventId also apply when an instance
            // is built.
            this.type = null;
            this.key = null;
            this.args = null;
            this.logEventId = null;
            this.suffix = null;
            this.transient_Renamed = false;

            setType(type);
            setKey(key);
            setArgs(args);
            setLogEventId(logEventId);
            setSuffix(suffix);
        }

        /// <summary>
        /// Gets the message type.
        /// </summary>
        /// <returns>The message type. Never <code>null</code>.</returns>
        public virtual MessageType getType()
        {
            return this.type;
        }

        /// <summary>
        /// Sets the message type.
        /// </summary>
        /// <param name="type">Type of this message. Cannot be <code>null</code>.</param>
        public virtual void setType(MessageType type)
        {
            if (type == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have null type");
            }
            this.type = type;
        }

        /// <summary>
        /// Gets the key used to look up the message text in a resource bundle.
        /// </summary>
        /// <returns>The message key. Never <code>null</code>.</returns>
        public virtual System.String getKey()
        {
            return key;
        }

        /// <summary>
        /// Sets the key used to look up the message text in a resource bundle.
        /// </summary>
        /// <param name="key">Key used to look up this message in resource bundle. Cannot be <code>null</code>.</param>
        public virtual void setKey(System.String key)
        {
            if (key == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have null resource key");
            }
            this.key = key;
        }

        /// <summary>
        /// Array of arguments to substitute into the message text.
        /// 
        /// <p>
        /// Message text can be parameterized with parameter text (e.g. "{0}").
        /// </p>
        /// </summary>
        /// <returns>Array of arguments to insert into message text.</returns>
        public virtual System.String[] getArgs()
        {
            return this.args;
        }

        /// <summary>
        /// Sets the array of substitution arguments to substitute into the message text.
        /// 
        /// <p>
        /// Message text can be parameterized with parameter text (e.g. "{0}").
        /// </p>
        /// </summary>
        /// <param name="args">An array of substitution arguments. Can be <code>null</code>.</param>
        public virtual void setArgs(System.String[] args)
        {
            // The array is kept by reference, not copied, so later changes to it by the caller
            // show up in this message.
            this.args = args;
        }

        /// <summary>
        /// Gets the identifier for the log event associated with this message.
        /// </summary>
        /// <returns>The log event ID or <code>null</code> if none was specified.</returns>
        public virtual System.String getLogEventId()
        {
            return logEventId;
        }

        /// <summary>
        /// Sets the identifier for the log event associated with this message (optional).
        /// </summary>
        /// <param name="logEventId">Log event ID or <code>null</code> if there is no associated log event.</param>
        /// <exception cref="IllegalArgumentException">If <code>logEventId</code> is not <code>null</code>
        /// and not a valid hexadecimal number.</exception>
        public virtual void setLogEventId(System.String logEventId)
        {
            // The log event ID must be a base-16 number, for example "1A2F"; null is allowed and
            // means there is no log event.
            if (Strings.isLong(logEventId, 16) || logEventId == null)
            {
                this.logEventId = logEventId;
            }
            else
            {
                throw new java.lang.IllegalArgumentException("logEventId must be a valid " +
                    "hexadecimal number.");
            }
        }

        /// <summary>
        /// Gets the suffix to use for this message.
        /// </summary>
        /// <returns>The suffix or <code>null</code> if none was specified.</returns>
        public virtual System.String getSuffix()
        {
            return suffix;
        }

        /// <summary>
        /// Sets the suffix to use for this message.
        /// 
        /// <p>
        /// The suffix is rendered with the resource bundle message.
        /// Some recommended values for this suffix are:
        /// </p>
        /// <ul>
        ///   <li><code>null</code>
        ///   <li><code>"."</code>
        ///   <li><code>"..."</code>
        ///   <li><code>"!"</code>
        /// </ul>
        /// </summary>
        /// <param name="suffix">Suffix to use for this message. May be <code>null</code>.</param>
        public virtual void setSuffix(System.String suffix)
        {
            this.suffix = suffix;
        }

        /// <summary>
        /// Indicates whether this message should be displayed at most one time.
        /// 
        /// <p>
        /// Treatment of transient messages depends on the application.
        /// </p>
        /// </summary>
        /// <returns><code>true</code> if transient; <code>false</code> otherwise.</returns>
        public virtual bool isTransient()
        {
            return transient_Renamed;
        }

        /// <summary>
        /// Sets whether this message should be displayed at most one time.
        /// </summary>
        /// <param name="value"><code>true</code> to specify transient; <code>false</code> otherwise.></param>
        public virtual void setTransient(bool value)
        {
            transient_Renamed = value;
        }

        /// <summary>
        /// Gets the fully-localized message.
        /// </summary>
        /// <param name="wiContext">The WIContext for the request the message will be displayed on. The
        /// language the message is set in is based on the Locale in the WIContext.
        /// This cannot be null.</param>
        /// <returns>The message resulting from localization of the key in the resource bundle for this context.</returns>
        public virtual System.String getMessageString(WIContext wiContext)
        {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            // The suffix and error ID are each added after a space, for example "text ." or "text
            // Error ID 1A2F". The ErrorIdText string is HTML-escaped, but the message text is not.
            buffer.Append(wiContext.getString(key, args));
            if (suffix != null)
            {
                buffer.Append(" ");
                buffer.Append(suffix);
            }
            if (logEventId != null)
            {
                buffer.Append(" ");
                buffer.Append(WebUtilities.partialEscapeHTML(wiContext.getString("ErrorIdText")));
                buffer.Append(" ");
                buffer.Append(logEventId);
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Compares the priority with another <code>FeedbackMessage</code>.
        /// </summary>
        /// <param name="m">Message to compare with.</param>
        /// <returns><code>true</code> if this message has a higher priority than the specified message;
        /// <code>false</code> otherwise.</returns>
        /// <exception cref="IllegalArgumentException">If the specified <code>FeedbackMessage</code> is <code>null</code>.</exception>
        /// <seealso cref="MessageType.isHigherPriorityThan"/>
        public virtual bool isHigherPriorityThan(FeedbackMessage m)
        {
            if (m == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have null parameter");
            }
            // Priority is decided by the type only; key and arguments have no effect.
            bool b = type.isHigherPriorityThan(m.type);
            return b;
        }

	    public override bool Equals(System.Object o)
	    {
            bool returnVal = false;
		    if (o != null && o is FeedbackMessage)
		    {
                FeedbackMessage m = (FeedbackMessage)o;
                bool isTypeEqual = Objects.equals(this.type, m.type);
                bool isKeyEqual = Objects.equals(this.key, m.key);
                bool isArgsEqual = CtxArrays.equals(this.args, m.args);
                bool isLogEventIdEqual = Objects.equals(this.logEventId, m.logEventId);
                bool isSuffixEqual = Objects.equals(this.suffix, m.suffix);
                // All six fields must match, including the transient flag, so two messages that
                // differ only in transience are not equal.
                bool isTransientEqual = this.transient_Renamed == m.transient_Renamed;

                returnVal = (isTypeEqual && isKeyEqual && isArgsEqual && isLogEventIdEqual && isSuffixEqual && isTransientEqual);
		    }

            return returnVal;
	    }

	    public override int GetHashCode()
	    {
            // XOR-ing the argument hashes ignores their order, and null arguments are skipped, so
            // ["a","b"] and ["b","a"] hash the same. That keeps the hash in line with Equals,
            // since unequal objects may share a hash.
            int retHashCode = type.GetHashCode() ^ key.GetHashCode();

            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] != null)
                    {
                        retHashCode ^= args[i].GetHashCode();
                    }
                }
            }
            if (logEventId != null)
            {
                retHashCode ^= logEventId.GetHashCode();
            }
            if (suffix != null)
            {
                retHashCode ^= suffix.GetHashCode();
            }
            retHashCode ^= transient_Renamed.GetHashCode();

            return retHashCode;
	    }

        /**
         * Override toString
         *
         * @return text which holds the class, type, key, arg list, logEventId, suffix, and
         * transient instance variables
         */
	    public override System.String ToString()
	    {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder(50);
		    buffer.Append("FeedbackMessage");
            buffer.Append("[");
            buffer.Append("Type: "); 
		    buffer.Append(type.ToString());
		    buffer.Append(",");
            buffer.Append("Key: "); 
		    buffer.Append(key);
		    buffer.Append(",");
            buffer.Append("Arguments: "); 
		    buffer.Append("{");
		    if (args != null)
		    {
			    for (int i = 0; i < args.Length; i++)
			    {
				    if (i > 0)
				    {
					    buffer.Append(",");
				    }
				    buffer.Append(args[i]);
			    }
		    }
		    buffer.Append("}");
		    buffer.Append(",");
            buffer.Append("Log Event ID: "); 
		    buffer.Append(logEventId);
		    buffer.Append(",");
            buffer.Append("Suffix: "); 
		    buffer.Append(suffix);
		    buffer.Append(",");
            buffer.Append("Transient: "); 
		    buffer.Append(transient_Renamed);
		    buffer.Append("]");

		    System.String s = buffer.ToString();
		    return s;
	    }
    }
}
