using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// What a launch asks for: the client that will run the resource, the client the user mainly
	/// uses, whether offline streaming can be used, and the key of a launch being retried.
	/// </summary>
	public class AppLaunchParams
	{
		private ClientType launchClientType;
		private ClientType primaryClientType;
		private bool supportOfflineStreamingLaunch;
		private string launchRetryKey;

		/// <summary>
		/// The launch client is also taken as the primary client.
		/// </summary>
		public AppLaunchParams(ClientType launchClientType)
		{
			this.launchClientType = launchClientType;
			this.primaryClientType = launchClientType;
		}

		public virtual ClientType getLaunchClientType()
		{
			return launchClientType;
		}

		public virtual ClientType getPrimaryClientType()
		{
			return primaryClientType;
		}

		public virtual bool getSupportOfflineStreamingLaunch()
		{
			return supportOfflineStreamingLaunch;
		}

		public virtual string getLaunchRetryKey()
		{
			return launchRetryKey;
		}
	}
}
