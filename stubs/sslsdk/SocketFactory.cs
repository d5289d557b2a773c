// Stand-in for the native SSL SDK (com.obrotro.sslsdk.dotnet): makes the client side of TLS over a
// caller's stream, with System.Net.Security.SslStream and the trusted roots of the user and machine.
using System;
using System.IO;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace com.obrotro.sslsdk.dotnet
{
	public static class SocketFactory
	{
		/// <summary>
		/// Runs the handshake on the stream and returns the stream of plain text. A certificate the
		/// model refuses gives ObrotroException with the reason; other handshake failures come out
		/// as AuthenticationException.
		/// </summary>
		public static Stream CreateSslSocket(Stream stream, ConnectionModel model)
		{
			ObrotroException refusal = null;
			SslStream ssl = new SslStream(stream, false, delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
			{
				refusal = Check(model, certificate, chain, errors);
				return refusal == null;
			});
			try
			{
				ssl.AuthenticateAsClient(model.Commonname, null, model.AllowedProtocols, false);
			}
			catch (AuthenticationException e)
			{
				if (refusal != null)
					throw new ObrotroException(refusal.ExceptionNumber, refusal.Message, refusal.Inserts, e);
				throw;
			}
			return ssl;
		}

		private static ObrotroException Check(ConnectionModel model, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if (errors == SslPolicyErrors.None)
				return null;
			if (certificate == null)
				return new ObrotroException(ObrotroException.ErrorCode.ERROR_UNTRUSTED_ROOT, "The server sent no certificate.", new object[] { "" }, null);
			X509Certificate2 cert = new X509Certificate2(certificate);
			if ((errors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
				return new ObrotroException(ObrotroException.ErrorCode.ERROR_COMMONNAME, "The certificate's common name " + cert.GetNameInfo(X509NameType.SimpleName, false) + " is not " + model.Commonname + ".", new object[] { model.Commonname, cert.GetNameInfo(X509NameType.SimpleName, false) }, null);
			if ((errors & SslPolicyErrors.RemoteCertificateChainErrors) == 0)
				return null;
			// The chain is built again with X509Chain, which trusts the Root stores of the user and
			// the machine (Mono's SslStream consults a store of its own).
			X509Chain own = new X509Chain();
			own.ChainPolicy.RevocationMode = X509RevocationMode.Online;
			own.Build(cert);
			foreach (X509ChainStatus status in own.ChainStatus)
			{
				switch (status.Status)
				{
					case X509ChainStatusFlags.NoError:
					case X509ChainStatusFlags.RevocationStatusUnknown:
					case X509ChainStatusFlags.OfflineRevocation:
						// Best effort: an unknown revocation status does not refuse the certificate.
						break;
					case X509ChainStatusFlags.NotTimeValid:
						if (DateTime.Now < cert.NotBefore)
							return new ObrotroException(ObrotroException.ErrorCode.ERROR_CERTIFICATE_NOT_YET_VALID, "The certificate is not valid before " + cert.NotBefore + ".", new object[] { cert.NotBefore }, null);
						return new ObrotroException(ObrotroException.ErrorCode.ERROR_CERTIFICATE_HAS_EXPIRED, "The certificate expired on " + cert.NotAfter + ".", new object[] { cert.NotAfter }, null);
					case X509ChainStatusFlags.Revoked:
						return new ObrotroException(ObrotroException.ErrorCode.ERROR_CERTIFICATE_REVOKED, "The certificate of " + cert.Subject + " is revoked.", new object[] { cert.Subject }, null);
					default:
						return new ObrotroException(ObrotroException.ErrorCode.ERROR_UNTRUSTED_ROOT, "The certificate of " + cert.Subject + " is not trusted (" + status.Status + ").", new object[] { cert.Issuer }, null);
				}
			}
			return null;
		}
	}
}
