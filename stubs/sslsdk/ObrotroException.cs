// Stand-in for the native SSL SDK (com.obrotro.sslsdk.dotnet): its error, a code and the values for the message.
namespace com.obrotro.sslsdk.dotnet
{
	public class ObrotroException : System.Exception
	{
		public enum ErrorCode
		{
			SSL_STATUS_SUCCESS,
			ERROR_CERTIFICATE_EXTENSIONS_NOT_RECOGNISED,
			ERROR_CERTIFICATE_ENCODING,
			ERROR_CERTIFICATE_ENHANCED_KEY_USAGE_NOT_SUITABLE,
			ERROR_CERTIFICATE_KEY_USAGE_NOT_SUITABLE,
			ERROR_CERTIFICATE_KEY_SIZE_LIMIT,
			ERROR_CERTIFICATE_BASIC_CONSTRAINTS_NOT_SUITABLE,
			ERROR_CERTIFICATE_CHAIN_LENGTH_LIMIT,
			ERROR_CERTIFICATE_NETSCAPE_EXTENSION_NOT_SUITABLE,
			ERROR_CERTIFICATE_PATH_LENGTH_NOT_SUITABLE,
			ERROR_CIPHER_SUITES,
			ERROR_VERSION,
			ERROR_COMMONNAME,
			ERROR_CERTIFICATE_NOT_YET_VALID,
			ERROR_CERTIFICATE_HAS_EXPIRED,
			ERROR_CERTIFICATE_REVOKED,
			ERROR_UNTRUSTED_ROOT
		}

		public ObrotroException(ErrorCode code, string message, object[] inserts, System.Exception inner) : base(message, inner)
		{
			ExceptionNumber = code;
			Inserts = inserts;
		}

		public ErrorCode ExceptionNumber { get; private set; }

		/// <summary>The values for the message of the code, in order.</summary>
		public object[] Inserts { get; private set; }
	}
}
