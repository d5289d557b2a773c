using System;
using com.obrotro.wing.util;
namespace com.obrotro.wing.core.xmlclient.types{
	
	/// <summary> This is an abstract base class.  All subclassed exceptions contain
	/// the notion of an ID (which is saved in errorId) and an array of
	/// arguments (which are saved in errorArgs).  The array of arguments
	/// is filled in by each subclass constructor and is not manipulated in
	/// this object at all.
	/// 
	/// <p>
	/// The raison d'etre of this class as opposed to a bunch
	/// of individual class, aside from code reuse from common
	/// constructs, is that the general case of "catch Exception"
	/// is less common than "catch (XmlClientException)".
	/// 
	/// </summary>
    public abstract class XmlClientException : java.lang.Exception
    {
        /// <summary>
        /// The message is built from the ID and arguments, e.g. "UnknownHost" with ("srv", 80)
        /// gives "UnknownHost(srv,80)".
        /// </summary>
        protected XmlClientException(string errorId, object[] args)
            : this(errorId, buildMessage(errorId, args), args)
        {
        }

        protected XmlClientException(string errorId, string message, object[] args)
            : base(message)
        {
            this.errorId = errorId;
            // Null arguments become an empty array, so getErrorArguments() never returns null.
            // Otherwise the array is cloned, so the caller's later writes do not change the stored
            // arguments.
            if (args == null)
                this.errorArgs = new object[0];
            else
                this.errorArgs = (object[])args.Clone();
        }

        public virtual object[] getErrorArguments()
        {
            return errorArgs;
        }

        public virtual bool isEqual(string errorId)
        {
            return (this.errorId == errorId);
        }

        public virtual string getErrorId()
        {
            return errorId;
        }
        /// <summary>
        /// Set the name of the request that generated the exception.
        /// </summary>
        /// <param name="requestClass"></param>
        public virtual void setRequestClass(System.String requestClass)
        {
            this.requestClass = requestClass;
        }

        public virtual string getRequestClass()
        {
            return requestClass;
        }

        public virtual void logException(System.Object serviceAddress, StaticEnvironmentAdaptor envAdaptor)
        {
            // Logs with no service status; subclasses then use an empty LocalizableString in its
            // place.
            logException(serviceAddress, null, envAdaptor);
        }

        private static string buildMessage(string errorId, object[] args)
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder();
            msg.Append(errorId);
            // With no arguments the message is just the ID, with no parentheses.
            if (args != null && args.Length > 0)
            {
                msg.Append("(");
                for (int i = 0; i < args.Length; i++)
                {
                    // Each argument after the first is preceded by a comma. Null arguments append
                    // nothing.
                    if (i > 0) msg.Append(",");
                    msg.Append(args[i]);
                }
                msg.Append(")");
            }
            return msg.ToString();
        }

        private System.String errorId;
        private System.Object[] errorArgs; // Errors may have zero or more auxiliary arguments.

        private System.String requestClass;
        
        public abstract void  logException(System.Object serviceAddress, LocalizableString xmlServiceStatus, StaticEnvironmentAdaptor envAdaptor);
    }
}
