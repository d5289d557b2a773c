/*
 * Turns RADIUS settings into a checked configuration, keeps one client built from it, and hands
 * out authenticators tied to that client. The static createRadiusConfiguration overloads validate
 * values and fill in a default configuration. The configure and configureIfChanged overloads build
 * or accept a configuration and pass it to updateConfig, which replaces the client and config
 * fields. A configure call must come before createAuthenticator. Authenticators created before a
 * later reconfigure keep the client they were given.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authenticators
{
    /// <summary>
    /// Holds one shared client built from the current settings; every authenticator it creates uses
    /// that client.
    /// </summary>
    public class RADIUSAuthenticatorFactory
    {
        private const long TIMEOUT_MULTIPLIER_MILLIS = 50L;
        /// <summary>
        /// These fixed values stand in for caller settings in the short createRadiusConfiguration
        /// overload; each lies inside the range the full overload checks: 5 within 0 to 100, 1.5
        /// within 1 to 100, 10 at least 0.
        /// </summary>
        private const int MAX_RETRIES = 5;
        private const float RETRY_MULTIPLIER = 1.5f;
        private const int BLACKLIST_DEFAULT_RECOVERY_DELAY_SECS = 10;

        /// <summary>
        /// Each key names exactly one failed check and becomes both the exception message and its
        /// message key.
        /// </summary>
        private const string MSG_KEY_NO_RADIUS_SERVERS = "NoRadiusServers";
        private const string MSG_KEY_NO_RADIUS_SECRET = "NoRadiusSecret";
        private const string MSG_KEY_INVALID_RETRY_DELAY = "InvalidRetryDelay";
        private const string MSG_KEY_INVALID_RETRY_MAXIMUM = "InvalidRetryMaximum";
        private const string MSG_KEY_INVALID_RETRY_MULTIPLIER = "InvalidRetryMultiplier";
        private const string MSG_KEY_INVALID_FAILURE_DURATION = "InvalidFailureDuration";
        private const string MSG_KEY_INVALID_RECOVERY_DELAY = "InvalidRecoveryDelay";
        private const string MSG_KEY_NO_USERNAME = "NoUsername";
        private const string MSG_KEY_NO_CONFIGURATION = "NoConfiguration";

        /// <summary>
        /// Stays null until the first configure call, and createAuthenticator throws
        /// NoConfiguration while it is null.
        /// </summary>
        private com.obrotro.radius.RadiusClient client = null;
        /// <summary>
        /// Holds the last configuration applied, which updateConfig compares by Equals when
        /// deciding whether to rebuild the client.
        /// </summary>
        private com.obrotro.radius.RadiusConfiguration config = null;


        /// <summary>
        /// Only the retry delay comes from the caller here; the other retry and blacklist values
        /// are the constants above. Since the delay is 50 times requestTimeoutSecs, only 1 to 1200
        /// seconds pass: 0 gives 0 ms and fails, and 1201 gives 60050 ms and fails.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public static com.obrotro.radius.RadiusConfiguration createRadiusConfiguration(java.util.List servers, string secret, bool loadBalanced, int requestTimeoutSecs, int failureDurationSecs)
        {
            // Each timeout second becomes 50 ms of first retry delay, e.g. 10 s gives 500 ms,
            // which must land within 10 to 60000 ms.
            long retryDelayMillis = TIMEOUT_MULTIPLIER_MILLIS * requestTimeoutSecs;
            return createRadiusConfiguration(servers, secret, loadBalanced, retryDelayMillis, MAX_RETRIES, RETRY_MULTIPLIER, failureDurationSecs, BLACKLIST_DEFAULT_RECOVERY_DELAY_SECS);
        }

        /// <summary>
        /// Checks every setting before building; each bad value throws with its own message key, so
        /// nothing half-built is returned.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public static com.obrotro.radius.RadiusConfiguration createRadiusConfiguration(java.util.List servers, string secret, bool loadBalanced, long retryDelayMillis, int retryMaximum, float retryMultiplier, int failureDurationSecs, int recoveryDelaySecs)
        {
            // Checks run in this order and the first failure wins, so an empty server list with a
            // null secret reports NoRadiusServers.
            if (servers == null || servers.size() < 1)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_NO_RADIUS_SERVERS);
            // Only null is rejected here; the secret's content is not checked.
            if (secret == null)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_NO_RADIUS_SECRET);
            // Both bounds are inclusive, so 10 ms and 60000 ms are accepted.
            if (retryDelayMillis < 10L || retryDelayMillis > 60000L)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_INVALID_RETRY_DELAY);
            if (retryMaximum < 0 || retryMaximum > 100)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_INVALID_RETRY_MAXIMUM);
            // A multiplier of exactly 1 passes, giving retries with no growth in delay.
            if (retryMultiplier < 1f || retryMultiplier > 100f)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_INVALID_RETRY_MULTIPLIER);
            // Zero is accepted for both blacklist durations; only negatives are refused.
            if (failureDurationSecs < 0)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_INVALID_FAILURE_DURATION);
            if (recoveryDelaySecs < 0)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_INVALID_RECOVERY_DELAY);

            // The settings below overwrite fields of the default configuration, and anything not
            // set here keeps its default value.
            com.obrotro.radius.RadiusConfiguration retval = com.obrotro.radius.RadiusClientFactory.getInstance().getDefaultConfiguration();
            retval.setLoadBalancingEnabled(loadBalanced);
            // Seconds become milliseconds in int arithmetic before the widening cast, so very
            // large values overflow.
            retval.setBlackListParameters((long)(failureDurationSecs * 1000), (long)(recoveryDelaySecs * 1000));
            retval.setRetryDelay(retryDelayMillis);
            retval.setRetryMaximum(retryMaximum);
            retval.setRetryMultiplier(retryMultiplier);

            // Copies the list into an array so later changes to the caller's list do not alter the
            // settings.
            retval.setServers((string[])new java.util.ArrayList(servers).toArray(new string[0]));
            retval.setSecret(secret);

            return retval;
        }

        /// <summary>
        /// Synchronized so the client and config fields change together as seen by other calls to
        /// this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void updateConfig(com.obrotro.radius.RadiusConfiguration newConfig, bool ifChanged)
        {
            // With ifChanged, an equal config keeps the current client; otherwise a new client is
            // always built.
            if (!ifChanged || !newConfig.Equals(config))
            {
                // The client is created before config is assigned, so if createClient throws, both
                // fields keep their earlier values together.
                client = com.obrotro.radius.RadiusClientFactory.getInstance().createClient(newConfig);
                config = newConfig;
            }
        }

        /// <summary>
        /// Both fields start null, so createAuthenticator fails until some configure overload has
        /// run.
        /// </summary>
        public RADIUSAuthenticatorFactory()
        {
            client = null;
            config = null;
        }

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public virtual void configureIfChanged(com.obrotro.radius.RadiusConfiguration conf)
        {
            // Rebuilds the client only when conf is not equal to the stored configuration, so
            // repeated calls with the same settings keep existing authenticators on the current
            // client.
            this.updateConfig(conf, true);
        }

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public virtual void configure(com.obrotro.radius.RadiusConfiguration conf)
        {
            // Always builds a new client, even when conf equals the current configuration.
            this.updateConfig(conf, false);
        }

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public virtual void configureIfChanged(java.util.List servers, string secret, bool loadBalanced, int retryDelaySecs, int retryMaximum, float retryMultiplier, int failureDurationSecs, int recoveryDelaySecs)
        {
            // This overload converts retryDelaySecs to milliseconds, so it must lie
            // within 1 to 60.
            com.obrotro.radius.RadiusConfiguration conf = createRadiusConfiguration(servers, secret, loadBalanced, (long)retryDelaySecs * 1000L, retryMaximum, retryMultiplier, failureDurationSecs, recoveryDelaySecs);
            this.updateConfig(conf, true);
        }

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public virtual void configureIfChanged(java.util.List servers, string secret, bool loadBalanced, int requestTimeoutSecs, int failureDurationSecs)
        {
            // The local config shadows the field of the same name; the field changes only inside
            // updateConfig.
            com.obrotro.radius.RadiusConfiguration config = createRadiusConfiguration(servers, secret, loadBalanced, requestTimeoutSecs, failureDurationSecs);
            this.updateConfig(config, true);
        }

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public virtual void configure(java.util.List servers, string secret, bool loadBalanced, int retryDelaySecs, int retryMaximum, float retryMultiplier, int failureDurationSecs, int recoveryDelaySecs)
        {
            // As with configureIfChanged, retryDelaySecs is converted to the retry delay in
            // milliseconds.
            com.obrotro.radius.RadiusConfiguration conf = createRadiusConfiguration(servers, secret, loadBalanced, (long)retryDelaySecs * 1000L, retryMaximum, retryMultiplier, failureDurationSecs, recoveryDelaySecs);
            this.updateConfig(conf, false);
        }

        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public virtual void configure(java.util.List servers, string secret, bool loadBalanced, int requestTimeoutSecs, int failureDurationSecs)
        {
            // Same as the configureIfChanged overload above, except that a new client is built
            // even when the configuration is unchanged.
            com.obrotro.radius.RadiusConfiguration config = createRadiusConfiguration(servers, secret, loadBalanced, requestTimeoutSecs, failureDurationSecs);
            this.updateConfig(config, false);
        }

        /// <summary>
        /// Fails until a configure call has built a client; each call returns a new authenticator
        /// with its own session state.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/authenticators/AuthenticatorInitializationException;")]
        public virtual com.obrotro.authenticators.RADIUSAuthenticator createAuthenticator(string username)
        {
            // The username is checked before the client, so an empty name reports NoUsername even
            // when the factory is not yet configured.
            if (username == null || username.Length < 1)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_NO_USERNAME);
            if (client == null)
                throw new com.obrotro.authenticators.AuthenticatorInitializationException(MSG_KEY_NO_CONFIGURATION);
            // The authenticator keeps this client reference, so a later configure call does not
            // change which client it uses.
            return new com.obrotro.authenticators.RADIUSAuthenticator(username, client);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so a clone shares the same client and config
        /// objects with the original.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
