using com.obrotro.wing.types;

namespace com.obrotro.wing.config
{
	/// <summary>
	/// Settings for every farm: how logons to several farms combine, what a launch asks for,
	/// and how the XML services are reached.
	/// </summary>
	public class GlobalConfiguration
	{
		private MultiFarmAuthMode multiFarmAuthenticationMode = MultiFarmAuthMode.ALL;
		private bool trustClientSuppliedAddresses = false;
		private bool overrideIcaClientname = false;
		private bool overlayAutologonCredsWithTicket = false;
		private bool requireLaunchReference = false;
		private bool noLoadBias = false;
		private bool socketPooling = false;
		private long networkTimeoutMillis = 60000L;
		private int networkRetries = 5;
		private int numberOfPooledSockets = 0;
		private string requestClientSSLMode;
		private MPSAddressingType mpsAddressResolutionType = MPSAddressingType.DNS_PORT;
		private HighColorIcons requestedHighColorIconSizes = new HighColorIcons(0);

		public virtual MultiFarmAuthMode getMultiFarmAuthenticationMode()
		{
			return multiFarmAuthenticationMode;
		}

		public virtual void setMultiFarmAuthenticationMode(MultiFarmAuthMode value)
		{
			multiFarmAuthenticationMode = value;
		}

		/// <summary>
		/// Whether the address the client gives for itself is used (else the address the web
		/// server saw).
		/// </summary>
		public virtual bool getTrustClientSuppliedAddresses()
		{
			return trustClientSuppliedAddresses;
		}

		/// <summary>
		/// Whether launches name the client device (so sessions are matched by client name).
		/// </summary>
		public virtual bool getOverrideIcaClientname()
		{
			return overrideIcaClientname;
		}

		public virtual void setOverrideIcaClientname(bool value)
		{
			overrideIcaClientname = value;
		}

		public virtual bool getOverlayAutologonCredsWithTicket()
		{
			return overlayAutologonCredsWithTicket;
		}

		public virtual bool getRequireLaunchReference()
		{
			return requireLaunchReference;
		}

		public virtual void setRequireLaunchReference(bool value)
		{
			requireLaunchReference = value;
		}

		public virtual bool isNoLoadBias()
		{
			return noLoadBias;
		}

		public virtual bool getSocketPooling()
		{
			return socketPooling;
		}

		public virtual long getNetworkTimeoutMillis()
		{
			return networkTimeoutMillis;
		}

		public virtual void setNetworkTimeoutMillis(long value)
		{
			networkTimeoutMillis = value;
		}

		public virtual int getNetworkRetries()
		{
			return networkRetries;
		}

		public virtual int getNumberOfPooledSockets()
		{
			return numberOfPooledSockets;
		}

		/// <summary>
		/// The SSL connection mode launches ask of the client; null for none.
		/// </summary>
		public virtual string getRequestClientSSLMode()
		{
			return requestClientSSLMode;
		}

		public virtual void setRequestClientSSLMode(string value)
		{
			requestClientSSLMode = value;
		}

		public virtual MPSAddressingType getMPSAddressResolutionType()
		{
			return mpsAddressResolutionType;
		}

		public virtual HighColorIcons getRequestedHighColorIconSizes()
		{
			return requestedHighColorIconSizes;
		}
	}
}
