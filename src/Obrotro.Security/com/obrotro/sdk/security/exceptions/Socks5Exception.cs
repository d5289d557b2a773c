/*
 * Exception for a failed SOCKS5 exchange that carries a numeric error code and, optionally, a
 * wrapped cause. It builds its message from the ssl_strings resource bundle:
 * getLocalizedMessage(Locale) formats the pattern named by getErrorMessageCode with the values
 * from getErrorMessageInserts. getMessage, ToString and the no-argument getLocalizedMessage all
 * route through it with the default locale, so subclasses change the text only by overriding those
 * two methods. Setting a wrapped exception replaces the code insert with the cause's message and
 * makes each printStackTrace overload append the cause's trace.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.sdk.security.exceptions
{
using Locale = java.util.Locale;
using MessageFormat = java.text.MessageFormat;
using MissingResourceException = java.util.MissingResourceException;
using ResourceBundle = java.util.ResourceBundle;
using Throwable = java.lang.Throwable;

public class Socks5Exception : java.io.IOException
{

	[JavaFlags(28)]
	public const string LOCALIZED_STRINGS = "ssl_strings";
	private const string CAUSE_PREFIX = "Caused by: ";
	private Throwable wrappedException;
	public const int UNKNOWN_ERROR = 0;

	public const int GENERAL_SERVER_FAILURE = 1;

	public const int RULESET_PROHIBITS = 2;

	public const int NETWORK_UNREACHABLE = 3;

	public const int HOST_UNREACHABLE = 4;

	public const int CONNECTION_REFUSED = 5;

	public const int TTL_EXPIRED = 6;

	public const int UNSUPPORTED_COMMAND = 7;

	public const int UNSUPPORTED_ADDRESS_TYPE = 8;

	public const int BAD_SOCKET_SUPPLIED = 9;

	public const int PROXY_UNABLE_TO_COMPLY = 10;

	public const int PREMATURE_EOF = 11;
	/// <summary>
	/// Holds one of the constants above exactly as passed to the constructor; the value is not
	/// range-checked.
	/// </summary>
	private int error;

	public virtual void  setWrappedException(Throwable t)
	{
		wrappedException = t;
	}

	public virtual string getErrorMessageCode()
	{
		return "socks5Exception.failed";
	}

	/// <summary>
	/// With no cause, the single insert is the code, so new Socks5Exception(10) fills {0} with 10;
	/// once setWrappedException has run with a non-null value, {0} is the cause's localized message
	/// instead.
	/// </summary>
	public virtual object[] getErrorMessageInserts()
	{
		object[] new1 = null;
		if (wrappedException == null)
		{
			object[] new2 = new object[1];
			new2[0] = new java.lang.Integer(error);
			new1 = new2;
		}
		else
		{
			object[] new3 = new object[1];
			new3[0] = wrappedException.getLocalizedMessage();
			new1 = new3;
		}
		return new1;
	}

	public virtual string getLocalizedMessage(Locale locale)
	{
		string text1 = null;
		try
		{
			ResourceBundle bundle1 = ResourceBundle.getBundle("ssl_strings", locale);
			try
			{
				// If the bundle has no key for the code, this falls back to the
				// internal.noLocalisedMessage pattern with the code as its insert; if that key is
				// missing too, its exception escapes this inner catch and the outer catch produces
				// the fixed English text.
				text1 = MessageFormat.format(bundle1.getString(this.getErrorMessageCode()), this.getErrorMessageInserts());
			}
			catch (MissingResourceException)
			{
				string text2 = bundle1.getString("internal.noLocalisedMessage");
				object[] textArray1 = new object[1];
				textArray1[0] = this.getErrorMessageCode();
				text1 = MessageFormat.format(text2, textArray1);
			}
		}
		catch (MissingResourceException)
		{
			text1 = new java.lang.StringBuffer().append("Could not load localized error message for \"").append(this.getErrorMessageCode()).append("\"").ToString();
		}
		return text1;
	}

	public override string ToString()
	{
		return getLocalizedMessage();
	}

	public override string getLocalizedMessage()
	{
		return getLocalizedMessage(Locale.getDefault());
	}

	public override string getMessage()
	{
		return getLocalizedMessage();
	}

	public override void  printStackTrace()
	{
		base.printStackTrace();
		if (wrappedException != null)
		{
			java.lang.System.err.print("Caused by: ");
			wrappedException.printStackTrace();
		}
	}

	public override void  printStackTrace(java.io.PrintStream printStream)
	{
		base.printStackTrace(printStream);
		if (wrappedException != null)
		{
			printStream.print("Caused by: ");
			wrappedException.printStackTrace(printStream);
		}
	}

	public override void  printStackTrace(java.io.PrintWriter printWriter)
	{
		base.printStackTrace(printWriter);
		if (wrappedException != null)
		{
			printWriter.print("Caused by: ");
			wrappedException.printStackTrace(printWriter);
		}
	}

	public virtual int getError()
	{
		return error;
	}

	public Socks5Exception(int error)
	{
		wrappedException = null;
		this.error = error;
	}
}
}
