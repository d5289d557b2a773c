using System;
using System.IO;
using com.obrotro.authenticators;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.pageutils;
using StandIn.Radius;
using TestSupport;
using Xunit;

namespace TwoFactor.Tests
{
	/// <summary>The site's RADIUS settings (WebInterface.conf and web.config) made into the pages' authenticator factory.</summary>
	public class RadiusConfigTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "radiusconf-" + Guid.NewGuid().ToString("N"));
		private readonly RadiusServer server = new RadiusServer(0, "s3cret", new[] { "alice 1234 567890" });

		public RadiusConfigTests()
		{
			Directory.CreateDirectory(dir);
			File.WriteAllLines(Path.Combine(dir, "WebInterface.conf"), new[] {
				"TwoFactorAuthenticationMethod=RADIUS",
				"RADIUSServers=127.0.0.1:" + server.Port });
			File.WriteAllLines(Path.Combine(dir, "radius_secret.txt"), new[] { "s3cret" });
			server.Start();
		}

		public void Dispose()
		{
			server.Stop();
			Directory.Delete(dir, true);
		}

		private TestSite Update(params string[] settings)
		{
			TestSite env = new TestSite(dir);
			for (int i = 0; i < settings.Length; i += 2)
				env.settings[settings[i]] = settings[i + 1];
			WIConfiguration config = new ConfigurationProvider(Path.Combine(dir, "WebInterface.conf")).getWIConfiguration();
			RadiusConfig.updateAuthFactory((WIAuthPoint)config.getAuthenticationConfiguration().getAuthPoint(), null, env, dir);
			return env;
		}

		[Fact]
		public void SiteSettingsGiveAFactoryWhoseAuthenticatorsAskTheServer()
		{
			TestSite env = Update("RADIUS_SECRET_PATH", "radius_secret.txt", "RADIUS_NAS_IDENTIFIER", "wi-site");
			Assert.True(RadiusConfig.isConfigurationValid());
			RADIUSAuthenticatorFactory factory = (RADIUSAuthenticatorFactory)env.getApplicationAttribute(TwoFactorAuth.VAL_RADIUS_AUTHENTICATOR_FACTORY);
			Assert.Equal("SUCCESS", factory.createAuthenticator("alice").authenticate("1234567890"));
			Assert.Equal("INVALID", factory.createAuthenticator("alice").authenticate("1234000000"));
		}

		[Fact]
		public void MissingSecretOrNasIdentityIsLoggedAndMakesTheConfigurationInvalid()
		{
			TestSite env = Update("RADIUS_SECRET_PATH", "none.txt", "RADIUS_NAS_IDENTIFIER", "wi-site");
			Assert.False(RadiusConfig.isConfigurationValid());
			Assert.Equal(new[] { "SecretReadError" }, env.logged);
			env = Update("RADIUS_SECRET_PATH", "radius_secret.txt", "RADIUS_NAS_IDENTIFIER", "wi", "RADIUS_NAS_IP_ADDRESS", "127.0.0");
			Assert.False(RadiusConfig.isConfigurationValid());
			Assert.Equal(new[] { "NASIdentifierOrIPAddressRequired" }, env.logged);
			Assert.Null(env.getApplicationAttribute(TwoFactorAuth.VAL_RADIUS_AUTHENTICATOR_FACTORY));
		}
	}
}
