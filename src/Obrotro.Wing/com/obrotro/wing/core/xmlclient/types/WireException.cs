using System;
using java.io;
using java.lang;
using java.util;

namespace com.obrotro.wing.core.xmlclient.types{
		using com.obrotro.wing.util;
		
		
		/// <summary> This subclass of <b><i><c>XmlClientException</c></i></b> is the class to handle all network connection exceptions.
		/// 
		/// </summary>
    public class WireException : XmlClientException
    {
        /// <summary>
        /// The exception thrown if there is a problem communicating with the server
        /// due to a socket error/etc.
        /// </summary>
        /// <param name="errorId"></param>
        public WireException(string errorId)
            : base(errorId, null)
        {
        }

        public WireException(string errorId, object arg)
            : base(errorId, new object[] { arg })
        {
        }

        public WireException(string errorId, object arg1, object arg2)
            : base(errorId, new object[] { arg1, arg2 })
        {
        }

        public virtual System.String getRootCauseId()
        {
            return rootErrorId;
        }
        public virtual void setRootCauseId(System.String id)
        {
            rootErrorId = id;
        }

        public virtual System.Object[] getRootCauseArgs()
        {
            return rootErrorArgs;
        }
        /// <summary>
        /// Stored as given, without a copy.
        /// </summary>
        public virtual void setRootCauseArgs(System.Object[] args)
        {
            rootErrorArgs = args;
        }

        /// <summary>
        /// Returns this so it can be chained in a throw expression.
        /// </summary>
        public virtual Throwable initCause(Throwable cause)
        {
            this.rootCause = cause;
            return this;
        }

        public virtual Throwable getCause()
        {
            return this.rootCause;
        }

        /// <summary>
        /// Prints this trace first, then the root cause's trace after a "Root cause: " label.
        /// </summary>
        public override void printStackTrace(PrintWriter s)
        {
            base.printStackTrace(s);
            if (rootCause != null)
            {
                s.print("Root cause: ");
                rootCause.printStackTrace(s);
            }
        }

        public override void printStackTrace(PrintStream s)
        {
            base.printStackTrace(s);
            if (rootCause != null)
            {
                s.print("Root cause: ");
                rootCause.printStackTrace(s);
            }
        }

        public override void printStackTrace()
        {
            // Routes through the PrintStream overload so the root cause is printed too.
            printStackTrace(java.lang.System.err);
        }

        private System.String rootErrorId;
        private System.Object[] rootErrorArgs;
        private Throwable rootCause;

        /// <summary>
        /// Determines if the exception is for a low level SSL error and needs
        /// the cause of the exception to be embedded In the exception message,
        /// otherwise, false.
        /// </summary>
        /// <returns>
        /// </returns>
        public virtual bool isGeneralSSLError()
        {
            if (this.getErrorId() == WireException.ErrorId_SslErrorGeneralError || this.getErrorId() == WireException.ErrorId_SocksErrorGeneralError)
                return true;
            return false;
        }
        public override void logException(System.Object serviceAddress, LocalizableString xmlServiceStatus, StaticEnvironmentAdaptor envAdaptor)
        {
            System.Object[] args = getErrorArguments();
            // Same slot layout as TransactionStatusException so the resource strings line up.
            // Slots 2 and 3 are always empty here, and slot 4 holds the SSL cause when there is
            // one.
            System.Object[] logArgs = new System.Object[5 + args.Length];
            logArgs[0] = serviceAddress != null ? serviceAddress.ToString() + ((getRequestClass() != null) ? " [" + getRequestClass() + "]" : "") : "";
            logArgs[1] = (xmlServiceStatus != null) ? xmlServiceStatus : new LocalizableString("");
            logArgs[2] = "";
            logArgs[3] = "";
            logArgs[4] = "";
            if (isGeneralSSLError())
            {
                //This argument is used to store the exception cause for SSL related errors.
                LocalizableString rootException = new LocalizableString(envAdaptor.getResourceBundleFactory(RESBUNDLE_SSL), getRootCauseId(), getRootCauseArgs());
                logArgs[4] = rootException;
            }
            for (int i = 0; i < args.Length; i++)
            {
                logArgs[5 + i] = args[i];
            }
            // The key is "WireException." plus the error ID, e.g. "WireException.UnknownHost".
            System.String key = MSGPREFIX_WIRE_EXCEPTION + getErrorId();
            LocalizableString wireExceptionErrorMessage = new LocalizableString(envAdaptor.getResourceBundleFactory(RESBUNDLE), key, logArgs);
            envAdaptor.getDiagnosticLogger().log(MessageType.ERROR, wireExceptionErrorMessage);
        }
        private const System.String RESBUNDLE = "xmlclient_strings";
        private const System.String RESBUNDLE_SSL = "ssl_strings";
        private const System.String MSGPREFIX_WIRE_EXCEPTION = "WireException.";

        // errorIds for this exception are below.  Unfortunately, there is a one to one relation
        // between the #defines below and the resource defines in the properties file (thus violating
        // DIF), but there doesn't seems to be any other way to do this.  You need a list of error
        // codes that can be thrown BEFORE you read in the error msg string, otherwise the resource
        // file reading code needs to throw an exception, and that can't be read in the resource
        // file... circular reference problem.
        public const System.String ErrorId_ServerCommError = "ServerCommError";
        public const System.String ErrorId_ServerReadError = "ServerReadError";
        public const System.String ErrorId_ServerWriteError = "ServerWriteError";
        public const System.String ErrorId_ConnectionRefused = "ConnectionRefused";
        public const System.String ErrorId_UnknownHost = "UnknownHost";
        public const System.String ErrorId_BadHTTPSyntax = "BadHTTPSyntax";
        public const System.String ErrorId_BadCharlotteSyntax = "BadCharlotteSyntax";
        public const System.String ErrorId_UnknownLocalHost = "UnknownLocalHost";
        public const System.String ErrorId_PrematurePacketEnd = "PrematurePacketEnd";
        public const System.String ErrorId_HttpErrorPacket = "HttpErrorPacket";
        public const System.String ErrorId_CharlotteErrorNoServerAvailable = "CharlotteErrorNoServerAvailable";
        public const System.String ErrorId_CharlotteErrorOther = "CharlotteErrorOther";
        public const System.String ErrorId_CharlotteErrorVersionMismatch = "CharlotteErrorVersionMismatch";
        public const System.String ErrorId_CharlotteErrorBadRequest = "CharlotteErrorBadRequest";
        public const System.String ErrorId_CharlotteErrorParserError = "CharlotteErrorParserError";
        public const System.String ErrorId_CharlotteErrorServiceUnavailable = "CharlotteErrorServiceUnavailable";
        public const System.String ErrorId_HttpErrorPacket404 = "HttpErrorPacket404";
        public const System.String ErrorId_HttpErrorPacket405 = "HttpErrorPacket405";
        public const System.String ErrorId_HttpErrorPacket406 = "HttpErrorPacket406";
        public const System.String ErrorId_HttpErrorPacket411 = "HttpErrorPacket411";
        public const System.String ErrorId_HttpErrorPacket409 = "HttpErrorPacket409";
        public const System.String ErrorId_HttpErrorPacket413 = "HttpErrorPacket413";
        public const System.String ErrorId_HttpErrorPacket503 = "HttpErrorPacket503";
        public const System.String ErrorId_XmlParserErrorBadXml = "XmlParserErrorBadXml";
        public const System.String ErrorId_XmlParserErrorGeneric = "XmlParserErrorGeneric";
        public const System.String ErrorId_XmlParserErrorNoDtd = "XmlParserErrorNoDtd";
        public const System.String ErrorId_ServerReadErrorSsl = "ServerReadErrorSsl";
        public const System.String ErrorId_ConnectionFailedSsl = "ConnectionFailedSsl";
        public const System.String ErrorId_NFuseServerLowerVersion = "NFuseServerLowerVersion";
        public const System.String ErrorId_UnknownRelayServer = "UnknownRelayServer";
        public const System.String ErrorId_SslErrorGeneralError = "SslErrorGeneralError";
        public const System.String ErrorId_SocksErrorGeneralError = "SocksErrorGeneralError";
        public const System.String ErrorId_CapabilityNotSupported = "CapabilityNotSupported";
    }
}
