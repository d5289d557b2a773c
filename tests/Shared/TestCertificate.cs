// Shared test helper (compiled into Security and Wing tests): a server certificate for loopback TLS.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TestSupport
{
	/// <summary>Trusts a certificate (in the user's root store) until disposed.</summary>
	public sealed class TrustedRoot : IDisposable
	{
		private readonly X509Store root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
		private readonly X509Certificate2 certificate;

		public TrustedRoot(X509Certificate2 certificate)
		{
			this.certificate = new X509Certificate2(certificate.RawData);
			root.Open(OpenFlags.ReadWrite);
			root.Add(this.certificate);
		}

		public void Dispose()
		{
			root.Remove(certificate);
			root.Close();
		}

		/// <summary>A self-signed server certificate for CN=localhost, with its private key (Mono's builder: Mono has no CertificateRequest).</summary>
		public static X509Certificate2 SelfSigned()
		{
			RSA rsa = new RSACryptoServiceProvider(2048);
			Mono.Security.X509.X509CertificateBuilder builder = new Mono.Security.X509.X509CertificateBuilder(3);
			builder.SerialNumber = Guid.NewGuid().ToByteArray();
			builder.IssuerName = builder.SubjectName = "CN=localhost";
			builder.NotBefore = DateTime.Now.AddDays(-1);
			builder.NotAfter = DateTime.Now.AddDays(1);
			builder.SubjectPublicKey = rsa;
			builder.Hash = "SHA256";
			Mono.Security.X509.PKCS12 p12 = new Mono.Security.X509.PKCS12 { Password = "x" };
			p12.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(rsa)));
			p12.AddPkcs8ShroudedKeyBag(rsa);
			return new X509Certificate2(p12.GetBytes(), "x");
		}
	}
}
