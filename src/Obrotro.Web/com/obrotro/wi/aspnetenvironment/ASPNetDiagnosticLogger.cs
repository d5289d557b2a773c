using System;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.util;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using com.obrotro.wi.logging;
using Trace = com.obrotro.wi.util.Trace;

namespace com.obrotro.wi.aspnetenvironment
{
	/// <summary><p> Environment specific DiagnosticLogger implementation for
	/// ASPNet environments. This class is constructed with the event source
	/// that will be used when writing to the NT Event Log, with the site
	/// filesystem path, and with the resourcebundle factory used to localize
	/// the message text.
	/// This class is thread-safe. This means one instance of this object
	/// can be created and reference globally.
	/// </p>
	/// </summary>
	public class ASPNetDiagnosticLogger:DiagnosticLogger
	{
		private System.String eventSource;
		private System.String siteFilesystemPath;
		/// <summary> Default LogEvent source tag.</summary>
		public const System.String DEFAULT_EVT_SRC = "Application";
		/// <summary> Default event destination for the log.</summary>
		public const System.String DEFAULT_EVT_LOG = "Application";
		
		// The following keys are used to look up messages in the resource bundle.
		private const System.String MSGKEY_LOG_EVENT_ID_TEXT = "LogEventIDText";
		private const System.String MSGKEY_LOG_SITE_PATH_TEXT = "LogSiteFilesystemPathText";
		private const System.String MSGKEY_STACK_TRACE_TEXT = "StackTraceText";
		
		/// <summary> Container to hold system line separator (normally CRLF)</summary>
		private System.String ls;
		
		
		/// <summary> The constructor with streamlined configuration parameters. Used by the
		/// environment adaptor after configuration file is read.
		/// 
		/// </summary>
		/// <param name="evtSrc">the name of the event source under we should log the message
		/// 
		/// </param>
		/// <param name="path">The site filesystem path included in each message, or null.
		/// 
		/// </param>
		/// <param name="factory">A resourcebundlefactory used to retrieve the logging message texts.
		/// 
		/// </param>
		public ASPNetDiagnosticLogger(System.String evtSrc, System.String path, ResourceBundleFactory factory):base(factory)
		{
			// An empty or missing source falls back to "Application", so WriteEntry always gets a
			// non-empty source name.
			this.eventSource = (evtSrc == null || evtSrc.Length == 0)?DEFAULT_EVT_SRC:evtSrc;
			// Empty path is normalized to null so formatMessage can use one null check to omit the
			// path paragraph.
			this.siteFilesystemPath = (path == null || path.Length == 0)?null:path;
			ls = java.lang.System.getProperty("line.separator");
		}
		
		/// <summary> Formats the message and paragraph to be logged.
		/// 
		/// </summary>
		/// <param name="cmpnt">The component logging this message.
		/// 
		/// </param>
		/// <param name="severity">The severity of the log entry.
		/// 
		/// </param>
		/// <param name="msg">The paragraph with localized log message.
		/// 
		/// </param>
		/// <param name="id">A unique identifying string for the logid.
		/// 
		/// </param>
		/// <param name="t">Any exception associated with this log entry.
		/// 
		/// </param>
		/// <returns> A localized, properly formatted string ready to be logged.
		/// </returns>
		public override System.String formatMessage(Component cmpnt, MessageType severity, System.String msg, System.String id, java.lang.Throwable t)
		{
			// Looking up a missing key throws MissingResourceException; writeLog catches it and
			// logs a plain fallback text instead.
			System.String localizedEventIDTag = new LocalizableString(getResourceBundleFactory(), MSGKEY_LOG_EVENT_ID_TEXT).toString(getLocale());
			System.String siteFilesystemPathText;
			if (siteFilesystemPath != null)
				siteFilesystemPathText = new LocalizableString(getResourceBundleFactory(), MSGKEY_LOG_SITE_PATH_TEXT, siteFilesystemPath).toString(getLocale()) + ls + ls;
			else
				siteFilesystemPathText = "";
			
			// Example: with path text "P", message "Disk full" and id "42", the result is "P" +
			// two line separators + "Disk full [<tag> 42]".
			System.String logMessage = siteFilesystemPathText + msg + " [" + localizedEventIDTag + " " + id + "]";
			
			// Three separators leave two blank lines between the message and the stack trace.
			if (t != null)
				logMessage += ls + ls + ls + Throwables.getStackTrace(t);

			return logMessage;
		}
		

		/// <summary>Convert message type to event log entry type. </summary>
		/// <param name="severity">message type </param>
		/// <returns>EventLogEntryType
		/// </returns>
		private static EventLogEntryType asEventLogEntryType(MessageType severity)
		{
			// Anything other than INFORMATION or WARNING, including unknown types, is logged as
			// Error.
			if (severity == MessageType.INFORMATION)
			{
				return EventLogEntryType.Information;
			}
			else if (severity == MessageType.WARNING)
			{
				return EventLogEntryType.Warning;
			}
			
			return EventLogEntryType.Error;
		}

		/// <summary>write message to log. </summary>
		/// <param name="cmpnt">component belongings </param>
		/// <param name="severity">message type </param>
		/// <param name="message">message to print </param>
		/// <param name="id">message id when loging </param>
		/// <param name="t">throw </param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  writeLog(Component cmpnt, MessageType severity, System.String message, System.String id, java.lang.Throwable t)
		{
			WindowsImpersonationContext impersonationContext = null;
			System.String allInOne = "";
			try
			{
				allInOne = formatMessage(cmpnt, severity, message, id, t);
			}
			catch (java.util.MissingResourceException missingResource)
			{
				// The severity is raised to ERROR so an untranslated entry still stands out in the
				// event log.
				severity = MessageType.ERROR;
				// This text is not localized, since the bundle lookup is what failed.
				allInOne = "Cannot find key in resource bundle: " + missingResource.getKey() + " [" + id + "]";
			}
			
			if (Trace.enabled("Logging"))
			{
				Trace.trace(this, "log: " + severity + " : " + allInOne);
			}

			// Write message to the Application event log using the configured event source.
			try
			{
				try
				{
					// Impersonating the zero token reverts to the process identity for the write,
					// so the request user does not need event log rights.
					impersonationContext = WindowsIdentity.Impersonate(IntPtr.Zero);
					
					EventLog log = new EventLog( "Application", ".", eventSource);					
					log.WriteEntry(allInOne, asEventLogEntryType(severity));				
				}
				finally
				{
					// Undo runs even when WriteEntry throws, so the thread never keeps the process
					// identity after this call.
					if (impersonationContext != null)
					{
						impersonationContext.Undo();
					}
				}
			}
			catch (System.Exception inner)
			{
				// This function is used in a series of loggers to print the log information
				// to different places; we can not throw any exceptions in here, otherwise the
				// other logging calls would be terminated.
				if (Trace.enabled("Logging"))
				{
					// Failures are only traced, never rethrown, so loggers called after this one
					// still run.
					Trace.trace(this, "Logging call failed: " + inner.Message);
				}
			}
		}
	}
}
