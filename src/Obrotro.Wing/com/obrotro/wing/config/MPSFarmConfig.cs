using com.obrotro.wing.types;

namespace com.obrotro.wing.config
{
	/// <summary>
	/// One farm's settings: its name, its XML services in the order they are tried, the clients
	/// its resources are launched with, and its ticketing.
	/// </summary>
	public class MPSFarmConfig
	{
		private string name;
		private java.util.List connectionConfigs;
		private java.util.List clientTypes;
		private bool ftaEnabled = true;
		private bool useTicketing = true;
		private bool allowSessionTransactions = true;
		private int ticketTimeToLive = 200;
		private int radeTicketTimeToLive = 100;

		/// <param name="connectionConfigs">the MPSConnectionConfig of each XML service</param>
		public MPSFarmConfig(string name, java.util.List connectionConfigs)
		{
			if (name == null || connectionConfigs == null || connectionConfigs.size() == 0)
			{
				throw new java.lang.IllegalArgumentException("A farm needs a name and at least one XML service");
			}
			this.name = name;
			this.connectionConfigs = connectionConfigs;
			clientTypes = new java.util.ArrayList();
			clientTypes.add(ClientType.ICA_30);
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual java.util.List getMPSConnectionConfigs()
		{
			return connectionConfigs;
		}

		/// <summary>
		/// The ClientType objects resources of this farm are launched with.
		/// </summary>
		public virtual java.util.List getClientTypes()
		{
			return clientTypes;
		}

		/// <summary>
		/// Whether documents are opened by the published applications that play their types.
		/// </summary>
		public virtual bool getFTAEnabled()
		{
			return ftaEnabled;
		}

		public virtual bool getUseTicketing()
		{
			return useTicketing;
		}

		/// <summary>
		/// Whether sessions may be listed, reconnected, disconnected and logged off.
		/// </summary>
		public virtual bool getAllowSessionTransactions()
		{
			return allowSessionTransactions;
		}

		/// <summary>
		/// Seconds a logon ticket is valid.
		/// </summary>
		public virtual int getTicketTimeToLive()
		{
			return ticketTimeToLive;
		}

		public virtual void setTicketTimeToLive(int value)
		{
			ticketTimeToLive = value;
		}

		/// <summary>
		/// Seconds a streaming launch reference is valid.
		/// </summary>
		public virtual int getRadeTicketTimeToLive()
		{
			return radeTicketTimeToLive;
		}

		public virtual void setRadeTicketTimeToLive(int value)
		{
			radeTicketTimeToLive = value;
		}
	}
}
