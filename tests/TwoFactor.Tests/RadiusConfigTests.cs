using System;
using System.Collections.Generic;
using System.IO;
using com.obrotro.authenticators;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using StandIn.Radius;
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

		private Env Update(params string[] settings)
		{
			Env env = new Env(dir);
			for (int i = 0; i < settings.Length; i += 2)
				env.settings[settings[i]] = settings[i + 1];
			WIConfiguration config = new ConfigurationProvider(Path.Combine(dir, "WebInterface.conf")).getWIConfiguration();
			RadiusConfig.updateAuthFactory((WIAuthPoint)config.getAuthenticationConfiguration().getAuthPoint(), null, env, dir);
			return env;
		}

		[Fact]
		public void SiteSettingsGiveAFactoryWhoseAuthenticatorsAskTheServer()
		{
			Env env = Update("RADIUS_SECRET_PATH", "radius_secret.txt", "RADIUS_NAS_IDENTIFIER", "wi-site");
			Assert.True(RadiusConfig.isConfigurationValid());
			RADIUSAuthenticatorFactory factory = (RADIUSAuthenticatorFactory)env.getApplicationAttribute(TwoFactorAuth.VAL_RADIUS_AUTHENTICATOR_FACTORY);
			Assert.Equal("SUCCESS", factory.createAuthenticator("alice").authenticate("1234567890"));
			Assert.Equal("INVALID", factory.createAuthenticator("alice").authenticate("1234000000"));
		}

		[Fact]
		public void MissingSecretOrNasIdentityIsLoggedAndMakesTheConfigurationInvalid()
		{
			Env env = Update("RADIUS_SECRET_PATH", "none.txt", "RADIUS_NAS_IDENTIFIER", "wi-site");
			Assert.False(RadiusConfig.isConfigurationValid());
			Assert.Equal(new[] { "SecretReadError" }, env.logged);
			env = Update("RADIUS_SECRET_PATH", "radius_secret.txt", "RADIUS_NAS_IDENTIFIER", "wi", "RADIUS_NAS_IP_ADDRESS", "127.0.0");
			Assert.False(RadiusConfig.isConfigurationValid());
			Assert.Equal(new[] { "NASIdentifierOrIPAddressRequired" }, env.logged);
			Assert.Null(env.getApplicationAttribute(TwoFactorAuth.VAL_RADIUS_AUTHENTICATOR_FACTORY));
		}

		/// <summary>The site's application: web.config settings, "Config" resources in a folder, and a log of message keys.</summary>
		private sealed class Env : StaticEnvironmentAdaptor, Logger
		{
			private readonly string confDir;
			private readonly java.util.Map attributes = new java.util.HashMap();
			public readonly Dictionary<string, string> settings = new Dictionary<string, string>();
			public readonly List<string> logged = new List<string>();
			public Env(string confDir) { this.confDir = confDir; }
			public java.io.InputStream getResourceStream(string root, string path)
			{
				string file = Path.Combine(confDir, path.TrimStart('/'));
				return File.Exists(file) ? new java.io.FileInputStream(file) : null;
			}
			public string[] listResourcePath(string root, string path) => new string[0];
			public string getConfigurationValue(string key) => settings.TryGetValue(key, out string v) ? v : null;
			public ResourceBundleFactory getResourceBundleFactory(string bundleName) => null;
			public object getApplicationAttribute(string name) => attributes.get(name);
			public void setApplicationAttribute(string name, object value) => attributes.put(name, value);
			public java.util.Locale getSystemLocale() => java.util.Locale.getDefault();
			public void overrideSystemLocale(java.util.Locale locale) { }
			public Logger getDiagnosticLogger() => this;
			public string log(MessageType severity, string msg) => Log(msg);
			public string log(MessageType severity, LocalizableString msg) => Log(msg.ToString());
			public string log(MessageType severity, string msg, java.lang.Throwable t) => Log(msg);
			public string log(MessageType severity, LocalizableString msg, java.lang.Throwable t) => Log(msg.ToString());
			public string log(Message msg) => "";
			public string log(Component component, MessageType severity, string msg) => Log(msg);
			public string log(Component component, MessageType severity, LocalizableString msg) => Log(msg.ToString());
			public string log(Component component, MessageType severity, string msg, java.lang.Throwable t) => Log(msg);
			public string log(Component component, MessageType severity, LocalizableString msg, java.lang.Throwable t) => Log(msg.ToString());
			public string log(Component component, Message msg) => "";
			private string Log(string key) { logged.Add(key); return key; }
			public string getComponentDescription() => "test site";
			public int getComponentVersionMajor() => 1;
			public int getComponentVersionMinor() => 0;
			public long getComponentRevision() => 0;
			public string getComponentVendor() => "test";
			public Component[] getChildComponents() => new Component[0];
		}
	}
}
