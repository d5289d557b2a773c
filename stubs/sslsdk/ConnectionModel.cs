// Stand-in for the native SSL SDK (com.obrotro.sslsdk.dotnet): the connection settings of a TLS client.
using System.Security.Authentication;

namespace com.obrotro.sslsdk.dotnet
{
	/// <summary>
	/// Cipher suites, protocols, revocation policy and the common name the server's certificate
	/// must carry. SslStream on .NET Framework cannot choose cipher suites, so only "all" exists.
	/// </summary>
	public class ConnectionModel
	{
		public const string ALLOWED_CIPHERSUITES_ALL = "ALL";
		public const SslProtocols ALLOWED_PROTOCOLS_ALL = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

		/// <summary>BEST_EFFORT: a certificate is refused for revocation only when it is known to be revoked.</summary>
		public enum RevocationPolicyTypes
		{
			BEST_EFFORT
		}

		public string CipherSuites { get; set; }
		public SslProtocols AllowedProtocols { get; set; }
		public RevocationPolicyTypes RevocationPolicy { get; set; }
		public string Commonname { get; set; }

		public override string ToString()
		{
			return "CipherSuites=" + CipherSuites + "; AllowedProtocols=" + AllowedProtocols + "; RevocationPolicy=" + RevocationPolicy + "; Commonname=" + Commonname;
		}
	}
}
