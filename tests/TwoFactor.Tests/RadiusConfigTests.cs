/*
 * Writes a WebInterface.conf that selects RADIUS with one server, and a secret file, into a fresh
 * temporary folder. Each case then applies site settings, rereads the configuration and calls
 * RadiusConfig.updateAuthFactory. It checks the validity flag, the logged message keys and that no
 * authenticator factory was stored as an application attribute.
 */
using System;
using System.IO;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.pageutils;
using TestSupport;
using Xunit;

namespace TwoFactor.Tests
{
	/// <summary>The checks of the site's RADIUS settings (WebInterface.conf and web.config) before the pages' authenticator factory is made from them.</summary>
	public class RadiusConfigTests : IDisposable
	{
		/// <summary>
		/// A new folder for each test instance, so runs never share files; Dispose deletes it with
		/// everything in it.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "radiusconf-" + Guid.NewGuid().ToString("N"));

		public RadiusConfigTests()
		{
			Directory.CreateDirectory(dir);
			File.WriteAllLines(Path.Combine(dir, "WebInterface.conf"), new[] {
				"TwoFactorAuthenticationMethod=RADIUS",
				"RADIUSServers=127.0.0.1" });
			File.WriteAllLines(Path.Combine(dir, "radius_secret.txt"), new[] { "s3cret" });
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		private TestSite Update(params string[] settings)
		{
			TestSite env = new TestSite(dir);
			// Settings come as name, value pairs: index i is the name and i + 1 its value, so the
			// count must be even.
			for (int i = 0; i < settings.Length; i += 2)
				env.settings[settings[i]] = settings[i + 1];
			// The configuration is read from disk again on each call, while the settings live only
			// on the new TestSite, so no case carries over state from an earlier one.
			WIConfiguration config = new ConfigurationProvider(Path.Combine(dir, "WebInterface.conf")).getWIConfiguration();
			RadiusConfig.updateAuthFactory((WIAuthPoint)config.getAuthenticationConfiguration().getAuthPoint(), null, env, dir);
			return env;
		}

		[Fact]
		public void MissingSecretOrNasIdentityIsLoggedAndMakesTheConfigurationInvalid()
		{
			TestSite env = Update("RADIUS_SECRET_PATH", "none.txt", "RADIUS_NAS_IDENTIFIER", "wi-site");
			Assert.False(RadiusConfig.isConfigurationValid());
			Assert.Equal(new[] { "SecretReadError" }, env.logged);
			// The secret file is readable now, so the only key logged is the identifier-or-address
			// one.
			env = Update("RADIUS_SECRET_PATH", "radius_secret.txt", "RADIUS_NAS_IDENTIFIER", "wi", "RADIUS_NAS_IP_ADDRESS", "127.0.0");
			Assert.False(RadiusConfig.isConfigurationValid());
			Assert.Equal(new[] { "NASIdentifierOrIPAddressRequired" }, env.logged);
			Assert.Null(env.getApplicationAttribute(TwoFactorAuth.VAL_RADIUS_AUTHENTICATOR_FACTORY));
		}
	}
}
