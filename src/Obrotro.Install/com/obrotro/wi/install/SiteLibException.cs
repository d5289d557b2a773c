/*
 * Defines the installer's error catalog and the exception that carries one of its codes together
 * with matching string parameters. Each static code is an instance of a code class that only one
 * constructor accepts, so the compiler checks, for example, that a SiteLibErrorCode2 code is
 * thrown with exactly two parameters. Each constructor stores the code and packs its parameters
 * into errParams, in argument order. getMessage and getErrorCode then read back the code's string
 * and number, while getParams returns the parameters separately.
 */
using System;
using java.lang;

namespace com.obrotro.wi.install
{
	public class SiteLibException : java.lang.Exception
	{
		/// <summary>
		/// Every code string here equals its field name, and every number is negative, so
		/// getMessage yields a name such as "INVALID_OPTION" rather than readable text.
		/// </summary>
		public static readonly SiteLibErrorCode1 INVALID_OPTION = new SiteLibErrorCode1(-99000, "INVALID_OPTION");
		public static readonly SiteLibErrorCode1 INVALID_FILE_PATH = new SiteLibErrorCode1(-99004, "INVALID_FILE_PATH");
		public static readonly SiteLibErrorCode1 INVALID_SITE_DEFINITION = new SiteLibErrorCode1(- 99006, "INVALID_SITE_DEFINITION");
		/// <summary>
		/// A string of its own, as its message shows two parameters where INVALID_SITE_DEFINITION
		/// shows one.
		/// </summary>
		public static readonly SiteLibErrorCode2 INVALID_SITE_DEFINITION_PAIR = new SiteLibErrorCode2(- 99007, "INVALID_SITE_DEFINITION_PAIR");
		public static readonly SiteLibErrorCode1 INVALID_CLIENT_CD = new SiteLibErrorCode1(- 99011, "INVALID_CLIENT_CD");
		public static readonly SiteLibErrorCode1 INVALID_SERVER_AND_PORT = new SiteLibErrorCode1(-99012, "INVALID_SERVER_AND_PORT");
		public static readonly SiteLibErrorCode1 INVALID_PROTOCOL = new SiteLibErrorCode1(-99013, "INVALID_PROTOCOL");
		public static readonly SiteLibErrorCode1 INVALID_PORT = new SiteLibErrorCode1(- 99014, "INVALID_PORT");
		public static readonly SiteLibErrorCode1 INVALID_FLAG = new SiteLibErrorCode1(- 99015, "INVALID_FLAG");
		/// <summary>
		/// SiteLibErrorCode0 codes take no parameters and are thrown with the single-argument
		/// constructor, which leaves errParams empty.
		/// </summary>
		public static readonly SiteLibErrorCode0 MUST_HAVE_SINGLE_OPTION = new SiteLibErrorCode0(-99017, "MUST_HAVE_SINGLE_OPTION");
		public static readonly SiteLibErrorCode1 INVALID_CONFIGSVC_SERVER_AND_PORT = new SiteLibErrorCode1(- 99018, "INVALID_CONFIGSVC_SERVER_AND_PORT");
		public static readonly SiteLibErrorCode1 INVALID_XMLSVC_SERVER_AND_PORT = new SiteLibErrorCode1(- 99019, "INVALID_XMLSVC_SERVER_AND_PORT");
		public static readonly SiteLibErrorCode1 INVALID_XMLSVC_SSL_PORT = new SiteLibErrorCode1(- 99020, "INVALID_XMLSVC_SSL_PORT");
		public static readonly SiteLibErrorCode2 DIFFERING_XML_PORTS_IN_FARM = new SiteLibErrorCode2(- 99021, "DIFFERING_XML_PORTS_IN_FARM");
		public static readonly SiteLibErrorCode1 INVALID_HOST_LIST = new SiteLibErrorCode1(- 99022, "INVALID_HOST_LIST");
		public static readonly SiteLibErrorCode0 INVALID_CONFIGSVC_DEFINITION = new SiteLibErrorCode0(- 99023, "INVALID_CONFIGSVC_DEFINITION");
		public static readonly SiteLibErrorCode1 INVALID_APP_ACCESS_METHODS = new SiteLibErrorCode1(- 99024, "INVALID_APP_ACCESS_METHODS");
		public static readonly SiteLibErrorCode1 INVALID_CONFIG_LOCATION = new SiteLibErrorCode1(- 99025, "INVALID_CONFIG_LOCATION");
		public static readonly SiteLibErrorCode2 DIFFERING_PORTS_IN_FARM = new SiteLibErrorCode2(- 99027, "DIFFERING_PORTS_IN_FARM");
		public static readonly SiteLibErrorCode2 DIFFERING_CONFIG_PORTS_IN_FARM = new SiteLibErrorCode2(- 99029, "DIFFERING_CONFIG_PORTS_IN_FARM");
		public static readonly SiteLibErrorCode0 DIFFERING_CONFIG_PORT_SPECS = new SiteLibErrorCode0(-99030, "DIFFERING_CONFIG_PORT_SPECS");
		public static readonly SiteLibErrorCode0 DIFFERING_XML_PORT_SPECS = new SiteLibErrorCode0(-99031, "DIFFERING_XML_PORT_SPECS");
		public static readonly SiteLibErrorCode0 DIFFERING_ECS_PORT_SPECS = new SiteLibErrorCode0(-99032, "DIFFERING_ECS_PORT_SPECS");
		public static readonly SiteLibErrorCode1 INVALID_AUTH_POINT = new SiteLibErrorCode1(- 99033, "INVALID_AUTH_POINT");
		public static readonly SiteLibErrorCode1 INVALID_AG_SSO_TYPE = new SiteLibErrorCode1(- 99034, "INVALID_AG_SSO_TYPE");
		public static readonly SiteLibErrorCode1 INVALID_AG_SSO_ADFS_METHOD = new SiteLibErrorCode1(- 99035, "INVALID_AG_SSO_ADFS_METHOD");
		/// <summary>
		/// These codes use -98000 numbers instead of -99000; declaration order does not matter,
		/// since each number is fixed in its own initializer, so INTERNAL_ERROR stays -98000 even
		/// though it is listed after -98001.
		/// </summary>
		public static readonly SiteLibErrorCode2 CUSTOMIZATION_FAILED = new SiteLibErrorCode2(-98001, "CUSTOMIZATION_FAILED");
		public static readonly SiteLibErrorCode2 INTERNAL_ERROR = new SiteLibErrorCode2(-98000, "INTERNAL_ERROR");
		public static readonly SiteLibErrorCode1 IO_ERROR = new SiteLibErrorCode1(-98002, "IO_ERROR");
		public static readonly SiteLibErrorCode0 NO_LANGUAGE_PACKS_FOUND = new SiteLibErrorCode0(-98004, "NO_LANGUAGE_PACKS_FOUND");
		public static readonly SiteLibErrorCode2 LOCALIZED_FILE_NOT_FOUND = new SiteLibErrorCode2(-98005, "LOCALIZED_FILE_NOT_FOUND");
		public static readonly SiteLibErrorCode1 INVALID_LANGUAGE_PACK_FORMAT = new SiteLibErrorCode1(-98006, "INVALID_LANGUAGE_PACK_FORMAT");
		public static readonly SiteLibErrorCode0 NO_CONFIG_FOR_NEW_BOOTSTRAP_CONF = new SiteLibErrorCode0(-98007, "NO_CONFIG_FOR_NEW_BOOTSTRAP_CONF");

		/// <summary>
		/// Public and settable, so any holder of the exception can read or replace the code
		/// directly; getErrorType, getMessage and getErrorCode all read this field at call time.
		/// </summary>
		public SiteLibErrorCode errType;
		/// <summary>
		/// The array length matches the code class used: 0 for Code0 and CodeS, 1, 2 or 3 for Code1
		/// to Code3.
		/// </summary>
		public string[] errParams;

		/// <summary>
		/// Being private, it forces outside code to choose one of the typed constructors, each of
		/// which sets errType.
		/// </summary>
		private SiteLibException()
		{
		}
		/// <summary>
		/// An empty array rather than null lets callers loop over getParams without a null check.
		/// </summary>
		public SiteLibException(SiteLibErrorCode0 errType)
		{
			this.errType = errType;
			errParams = new string[0];
		}
		
		/// <summary>
		/// Example: new SiteLibException(INVALID_PORT, "abc") gives errParams {"abc"} and
		/// getErrorCode -99014. A null errParam is kept as a one-element array holding null.
		/// </summary>
		public SiteLibException(SiteLibErrorCode1 errType, string errParam)
		{
			this.errType = errType;
			string[] tempStringArray = { errParam };
			errParams = tempStringArray;
		}
		
		/// <summary>
		/// Parameter order is kept: errParam1 lands at index 0 and errParam2 at index 1.
		/// </summary>
		public SiteLibException(SiteLibErrorCode2 errType, string errParam1, string errParam2)
		{
			this.errType = errType;
			string[] tempStringArray2 = { errParam1, errParam2 };
			errParams = tempStringArray2;
		}

		public SiteLibException(SiteLibErrorCode3 errType, string errParam1, string errParam2, string errParam3)
		{
			this.errType = errType;
			string[] tempStringArray3 = { errParam1, errParam2, errParam3 };
			errParams = tempStringArray3;
		}
		
		/// <summary>
		/// Same result as the Code0 constructor, an empty errParams array, but reached only with a
		/// SiteLibErrorCodeS code.
		/// </summary>
		public SiteLibException(SiteLibErrorCodeS errType)
		{
			this.errType = errType;
			errParams = new string[0];
		}
		
		/// <summary>
		/// Returns the stored array itself, so writes into it by a caller change this exception's
		/// parameters.
		/// </summary>
		public virtual string[] getParams()
		{
			return errParams;
		}
		
		/// <summary>
		/// Overrides the Java message with the code's string alone; the parameters are not merged
		/// in, so INVALID_PORT with "abc" still returns "INVALID_PORT".
		/// </summary>
		public override string getMessage()
		{
			return errType.errorString;
		}
		
		/// <summary>
		/// Example: a SiteLibException built with IO_ERROR returns -98002.
		/// </summary>
		public virtual int getErrorCode()
		{
			return errType.errorNum;
		}
		
		public virtual SiteLibErrorCode getErrorType()
		{
			return errType;
		}
	}
}
