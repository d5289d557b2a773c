using System;
namespace com.obrotro.wi.install.logging
{
	using System.IO;
	using System.Text;
	using StreamRWFactory = com.obrotro.wi.util.StreamRWFactory;
	
	public class Logger
	{
		private static Logger logger = new Logger();
		
		private FileInfo logFile;
		private bool loggingFailed;
		private bool dumpLogOnFail;
		private System.IO.FileStream logOutputStream;
		private StringWriter logBufWriter;
		private TextWriter logWriter;
		private MessageSeverity maxSeverity;
		private static readonly string NEW_LINE = System.Environment.NewLine;
		
        /// <summary>
        /// Return the current logger.
        /// </summary>
		public static Logger getLogger()
		{
			return logger;
		}
		
		public static void  setLogger(Logger newLogger)
		{
			lock (typeof(Logger))
			{
				logger = newLogger;
			}
		}
		
		private Logger()
		{
			loggingFailed = false;
			dumpLogOnFail = true;
			logOutputStream = null;
			logBufWriter = new StringWriter();
			maxSeverity = MessageSeverity.WARNING;
			logWriter = logBufWriter;
		}
		
		/// <summary>*
		/// Set the location of the log file to write.
		/// </summary>
		/// <param name="logFileStr">The path of the log file.
		/// </param>
		/// <param name="append">True if the log should append to the file,
		/// or false if the log file should be overwritten.
		/// </param>
		/// <exception cref="System.IO.IOException">If the file cannot
		/// be created or if data cannot be written to the file.
		/// </exception>
		public virtual void  setLogFile(System.String logFileStr, bool append)
		{

			// Calling this again replaces the stream and writer without closing the earlier ones,
			// so a second call leaves the first file handle open.
			logFile = new FileInfo(logFileStr);
			loggingFailed = false;
			
			try
			{
				// Append keeps an earlier log's contents, while Create truncates the file; the
				// file is never opened for reading or sharing.
				logOutputStream = new FileStream(logFile.FullName, (append ? FileMode.Append : FileMode.Create));
				// UTF8Encoding(false) writes no byte order mark, so appending never inserts a mark
				// in the middle of an existing file.
				logWriter = new StreamWriter(logOutputStream, new UTF8Encoding(false));
				// Everything logged before a file was set is copied into the file, so early
				// messages are not lost. The buffer itself is not cleared and keeps those early
				// lines.
				logWriter.Write(logBufWriter.ToString());
			}
			catch (System.IO.IOException)
			{
				// On failure, logging falls back to the in-memory buffer, and close() can then
				// print that buffer to the console.
				logWriter = logBufWriter;
				loggingFailed = true;
				
				throw;
			}
		}
		
		/**
		* Set whether or not the log contents are dumped to System.out
		* if the logger is unble to write to a file.  The default value
		* is <code>true</code>.
		*
		* @param how true if contents of the log should be displayed to
		* System.out following an error, false otherwise.
		*/
		public virtual void  setDumpLogOnWriteFail(bool how)
		{
			dumpLogOnFail = how;
		}
		
		/**
		* Return true if the logging is being directed to a file as well
		* as an internal StringBuffer.  Return false if only the local
		* StringBuffer is being used.
		*
		* @return true if logging to a file has been enabled, false
		* otherwise.
		*/
		public virtual bool loggingEnabled()
		{
			// This is true both when a file is open and when opening or writing one has failed, so
			// it does not mean the file is currently usable.
			return (logOutputStream == null && !loggingFailed) ? false : true;
		}
		
		/**
		* Add a new message to the log file.  This message
		* will not write the contents of a stack trace to the
		* log.  Severity defaults to warning.
		*
		* @param obj The object from which the message is being
		* logged.
		* @param message The message to write to the log.
		*/
		public virtual void  log(System.Object obj, System.String message)
		{
			log(obj, message, MessageSeverity.WARNING);
		}
		
		/// <summary>*
		/// Add a new message to the log file, setting the severity
		/// to the speicified value.
		/// </summary>
		/// <param name="obj">The object from which the message is being</param>
		/// logged.
		/// <param name="message">The message string to write to the log.</param>
		/// <param name="severity">The severity to use for the log entry.</param>
		public virtual void  log(System.Object obj, System.String message, MessageSeverity severity)
		{
			lock (this)
			{
				// Levels at or above the limit pass the filter. With the default WARNING limit,
				// WARNING (2) and ERROR (3) are kept and INFO (1) is dropped.
				if (severity.compareTo(maxSeverity) >= 0)
				{
					System.String severityStr = "[ " + severity.ToString() + " ]";
					System.String className = getClassName(obj);
					System.String s = severityStr + " " + className + ": " + message;
					
					try
					{
						logWriter.Write(s + NEW_LINE);
					}
					catch (System.IO.IOException e)
					{
						// After a write error, later messages go only to the buffer. Lines written
						// to the file before the error are not in the buffer.
						logWriter = logBufWriter;
						loggingFailed = true;
					}
					// Each kept message is flushed at once, so the file holds everything up to an
					// unexpected exit.
					flush();
				}
			}
		}
		
		private System.String getClassName(System.Object obj)
		{
			System.String s = "";
			
			if (obj != null)
			{
				// A Type argument is logged under its own name, which lets static code pass
				// typeof(...) instead of an instance.
				if (obj is System.Type)
				{
					s = ((System.Type) obj).FullName;
				}
				else
				{
					s = obj.GetType().FullName;
				}
			}
			
			return s;
		}
		
		/// <summary>*
		/// Work the same as the log entry, except that this
		/// method will also dump a stack trace to the log.
		/// Severity of the message will be set to warning by default.
		/// </summary>
		/// <param name="obj">The object from which the message is being</param>
		/// logged.
		/// <param name="t">The Throwable object on which to generate a stack trace.</param>
		public virtual void  logStackTrace(System.Object obj, System.Exception t)
		{
			logStackTrace(obj, t, MessageSeverity.WARNING);
		}
		
		/// <summary>*
		/// Same as log stack trace, but uses the supplied severity instead
		/// of the warning severity.
		/// </summary>
		/// <param name="obj">The object from which the message is being</param>
		/// logged.
		/// <param name="t">The Throwable object on which to generate a stack trace.</param>
		/// <param name="severity">The severity of the message.</param>
		public virtual void  logStackTrace(System.Object obj, System.Exception t, MessageSeverity severity)
		{
			// This filters early so the trace text is not built for a message that would be
			// dropped. log() applies the same check again.
			if (severity.compareTo(maxSeverity) >= 0)
			{
				StringWriter sw = new StringWriter();
				sw.WriteLine(t);
				log(obj, sw.ToString(), severity);
			}
		}
		
		/// <summary>*
		/// Adds a file's contents to the log.
		/// This is primarily for adding the log
		/// files of the installer and uninstaller
		/// to the installation logs.
		/// </summary>
		/// <param name="obj">The object from which the message is being
		/// logged.
		/// </param>
		/// <param name="fileName">The path of the file to include
		/// in the log.
		/// </param>
		public virtual void  includeLogFile(System.Object obj, System.String fileName)
		{
			includeLogFile(obj, fileName, null);
		}
		
		/// <summary>*
		/// Adds a file's contents to the log.
		/// This is primarily for adding the log
		/// files of the installer and uninstaller
		/// to the installation logs.
		/// </summary>
		/// <param name="obj">The object from which the message is being</param>
		/// logged.
		/// <param name="fileName">The path of the file to include
		/// in the log.
		/// </param>
		/// <param name="encoding">The character set sting, like "UTF8".</param>
		public virtual void  includeLogFile(System.Object obj, System.String fileName, System.String encoding)
		{
			// The INFO markers are dropped whenever INFO ranks below the current limit, but the
			// file's contents are still written.
			log(obj, "--- Including file: " + fileName + " ---", MessageSeverity.INFO);
			
			java.io.Reader r = null;
			
			try
			{
				r = StreamRWFactory.getInputStreamReader(new java.io.FileInputStream(fileName), encoding);
				System.Char[] buf;
				buf = new char[32768];
				int size;
				while ((size = r.read(buf, 0, buf.Length)) > 0)
				{
					// The included text is written directly, with no severity, source tag or
					// severity filter, and outside the lock that log() takes.
					logWriter.Write(buf, 0, size);
				}
			}
			catch (java.io.IOException e)
			{
				log(obj, "--- Error including file: " + e.getMessage() + " ---", MessageSeverity.ERROR);
			}
			finally
			{
				if (r != null)
				{
					try
					{
						r.close();
					}
					catch (java.io.IOException e)
					{
					}
				}
				
				// This runs in finally, so the closing marker is logged even after a read error.
				log(obj, "--- Finished including file: " + fileName + " ---", MessageSeverity.INFO);
			}
		}
		
		/// <summary>*
		/// Make the logger flush its contents.  This is typically
		/// called to ensure maximal persistence of the log, even after
		/// an unexpected termination of the program.
		/// </summary>
		public virtual void  flush()
		{
			try
			{
				logWriter.Flush();
				if (logOutputStream != null)
				{
					logOutputStream.Flush();
				}
			}
			catch (System.IO.IOException e)
			{
			}
		}
		
		/// <summary>*
		/// Effectively destroy this instance of Logger by closing its acccess
		/// to the log file.  Also sets values to prepare Logger
		/// for garbage collection.
		/// </summary>
		public virtual void  close()
		{
			try
			{
				// For the buffer writer, Close only marks it closed; the buffer's text stays
				// readable for the dump below.
				logWriter.Close();
				if (logOutputStream != null)
				{
					logOutputStream.Close();
				}
			}
			catch (System.IO.IOException e)
			{
			}
			
			// The dump uses the buffer, which holds every message written before the first
			// failure, plus all later ones.
			if (loggingFailed && dumpLogOnFail)
			{
				System.Console.Out.WriteLine("Logging failed, dumping buffer");
				System.Console.Out.WriteLine(logBufWriter.ToString());
			}
		}
		
		public virtual MessageSeverity getMaxSeverity()
		{
			return maxSeverity;
		}
		
		public virtual void  setMaxSeverity(MessageSeverity ms)
		{
			maxSeverity = ms;
		}
	}
}
