/*
 * Wraps an exception raised by the .NET SSL layer so it can travel as a Java IOException, and
 * turns it into application-facing data. getErrorMessageCode maps the wrapped exception to a
 * string key, and getErrorMessageInserts supplies its insert values, with .NET DateTime values
 * converted to java.util.Date. All message accessors delegate to the wrapped exception's Message.
 * The printStackTrace overloads append the wrapped exception's .NET stack trace after this one's.
 */
using System;
using java.io;
using com.obrotro.sslsdk.dotnet;
using Locale = java.util.Locale;

#pragma warning disable 1591

namespace com.obrotro.sdk.security.exceptions
{
	public class SslException  : IOException
	{
		/// <summary>
		/// Set only by the public constructor; every code, insert and message lookup below
		/// dispatches on its runtime type.
		/// </summary>
		private Exception innerException;
		
		private const System.String CAUSE_PREFIX = "Caused by: ";
		
		/// <summary>
		/// The no-argument constructor is private, so code outside the class must always supply the
		/// exception to wrap.
		/// </summary>
		private SslException() : base()
		{
			InitBlock();
		}
		
		private void  InitBlock()
		{
			innerException = null;
		}
		
		public SslException(Exception e) : base()
		{
			InitBlock();
			innerException = e;
		}
		
		public virtual System.String getErrorMessageCode()
		{
			System.String errorCode;
			
			// Each listed ObrotroException number maps to one string key; for example,
			// ERROR_CERTIFICATE_HAS_EXPIRED gives CERTIFICATE_EXPIRED. Unlisted numbers fall to
			// GENERAL_ERROR, a .NET AuthenticationException gets AUTHENTICATION_EXCEPTION, and any
			// other or null inner exception yields GENERAL_ERROR.
			if(innerException is ObrotroException)
			{
				ObrotroException cException = (ObrotroException)innerException;

				switch (cException.ExceptionNumber)
				{
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_EXTENSIONS_NOT_RECOGNISED:
						errorCode = "UNRECOGNISED_CRITICAL_EXTENSION";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_ENCODING:
						errorCode = "SSL_CERTIFICATE_ENCODING_ERROR";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_ENHANCED_KEY_USAGE_NOT_SUITABLE:
						errorCode = "UNSUITABLE_ENHANCED_KEY";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_KEY_USAGE_NOT_SUITABLE:
						errorCode = "UNSUITABLE_KEY_USAGE_EXTENSION";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_KEY_SIZE_LIMIT:
						errorCode = "KEYLENGTH_TOO_SHORT";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_BASIC_CONSTRAINTS_NOT_SUITABLE:
						errorCode = "UNSUITABLE_BASIC_CONSTRAINTS";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_CHAIN_LENGTH_LIMIT:
						errorCode = "CHAIN_LENGTH_EXCEEDED";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_NETSCAPE_EXTENSION_NOT_SUITABLE:
						errorCode = "UNSUITABLE_NETSCAPE_EXTENSION";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_PATH_LENGTH_NOT_SUITABLE:
						errorCode = "UNSUITABLE_PATH_LENGTH";
						break;
					case ObrotroException.ErrorCode.ERROR_CIPHER_SUITES:
						errorCode = "SSL_PROTOCOL_EXCEPTION_CIPHER_SUITES";
						break;
					case ObrotroException.ErrorCode.ERROR_VERSION:
						errorCode = "SSL_PROTOCOL_EXCEPTION_PROTOCOL_VERSION_REFUSED";
						break;
					case ObrotroException.ErrorCode.ERROR_COMMONNAME:
						errorCode = "INCORRECT_COMMONNAME";
						break;
					case ObrotroException.ErrorCode.SSL_STATUS_SUCCESS:
						errorCode = "SSL_STATUS_SUCCESS";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_NOT_YET_VALID:
						errorCode = "CERTIFICATE_NOT_YET_VALID";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_HAS_EXPIRED:
						errorCode = "CERTIFICATE_EXPIRED";
						break;
					case ObrotroException.ErrorCode.ERROR_CERTIFICATE_REVOKED:
						errorCode = "REVOKED";
						break;
					case ObrotroException.ErrorCode.ERROR_UNTRUSTED_ROOT:
						errorCode = "CERTIFICATE_NOT_TRUSTED";
						break;
					default:
						errorCode = "GENERAL_ERROR";
						break;
				}
			}
			else if (innerException is System.Security.Authentication.AuthenticationException)
			   errorCode = "AUTHENTICATION_EXCEPTION";
			else
			   errorCode = "GENERAL_ERROR";
				
			return errorCode;
		}
		
		public virtual System.Object[] getErrorMessageInserts()
		{
			// Returns the ObrotroException's inserts converted element by element, a one-element
			// array holding the message for an AuthenticationException, and null for anything
			// else, so callers must handle a null result.
			if(innerException is ObrotroException)
			{
				ObrotroException exception = (ObrotroException) innerException;
				System.Object[] inserts = (System.Object[]) exception.Inserts;
				System.Object[] mappedInserts = new System.Object[inserts.Length];
				
				for(int index = 0; index < inserts.Length; index++)
				{
					mappedInserts[index] = convertInsert(inserts[index]);
				}
				return mappedInserts;
			}
			else if (innerException is System.Security.Authentication.AuthenticationException) 
			{
				var mappedInserts = new Object[1];
				mappedInserts[0] = innerException.Message;
				return mappedInserts;
			}
			else
			   return null;
		}
		
		private System.Object convertInsert(System.Object insert)
		{
			// Inserts that are not DateTime values pass through unchanged.
			System.Object result = insert;
			
			if(insert is System.DateTime)
			{
				System.DateTime dnDateTime = (System.DateTime) insert;
				// Java calendar months are zero-based, so a DateTime with Month 3, Day 15 and Hour
				// 10 becomes GregorianCalendar(year, 2, 15, 10, minute, second). Milliseconds are
				// dropped, and the fields are read in the default Java time zone.
				result = new java.util.GregorianCalendar(dnDateTime.Year, dnDateTime.Month - 1, dnDateTime.Day, dnDateTime.Hour, dnDateTime.Minute, dnDateTime.Second).getTime();
			}
			return result;
		}
		
		/// <summary>
		/// The locale argument is ignored; the text is always the wrapped exception's Message, and
		/// ToString, getMessage and getLocalizedMessage() all end here.
		/// </summary>
		public virtual System.String getLocalizedMessage(Locale locale)
		{
			System.String message = innerException.Message;
			return message;
		}
		
		public override System.String ToString()
		{
			System.String message = getLocalizedMessage();
			return message;
		}
		
		public override System.String getLocalizedMessage()
		{
			System.String message = getLocalizedMessage(Locale.getDefault());
			return message;
		}
		
		public override System.String getMessage()
		{
			System.String message = getLocalizedMessage();
			return message;
		}
		
		/// <summary>
		/// Each overload prints this exception's own trace, then the prefix and the wrapped
		/// exception's .NET stack trace string, with no line break added after it.
		/// </summary>
		public override void  printStackTrace()
		{
			base.printStackTrace();
			java.lang.System.err.print(CAUSE_PREFIX);
			java.lang.System.err.print((System.String) innerException.StackTrace);
		}
		
		public override void  printStackTrace(PrintStream printStream)
		{
			base.printStackTrace(printStream);
			printStream.print(CAUSE_PREFIX);
			printStream.print((System.String) innerException.StackTrace);
		}

		public override void  printStackTrace(PrintWriter printWriter)
		{
			base.printStackTrace(printWriter);
			printWriter.print(CAUSE_PREFIX);
			printWriter.print((System.String) innerException.StackTrace);
		}
	}
}
