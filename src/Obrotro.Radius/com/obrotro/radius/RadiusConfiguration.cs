namespace com.obrotro.radius
{
	/// <summary>
	/// Client settings: servers and secrets, retries, blacklisting and the NAS attributes sent with
	/// every request.
	/// </summary>
	public interface RadiusConfiguration
	{
		object MemberwiseClone();

		void setServers(string[] servers);

		string[] getServers();

		string[] getSecrets();

		void setSecret(string secret);

		string getSecret();

		void setLoadBalancingEnabled(bool enabled);

		bool getLoadBalancingEnabled();

		void setRetryDelay(long delay);

		long getRetryDelay();

		void setRetryMultiplier(float mult);

		float getRetryMultiplier();

		void setRetryMaximum(int max);

		int getRetryMaximum();

		void setBlackListParameters(long duration, long recoveryDelay);

		long getBlackListDuration();

		long getBlackListRecoveryDelay();

		void setNasIdentifier(string nasIdentifier);

		void setNasIpAddress(sbyte[] nasIpAddress);
	}
}
