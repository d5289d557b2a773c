using com.obrotro.wing.types;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// The user's client device, kept in the user's session state between requests.
	/// </summary>
	public class DeviceInfoImpl : DeviceInfo
	{
		/// <summary>
		/// The session state key of the saved device.
		/// </summary>
		private const string STATE_KEY = "com.obrotro.wing.facadesupport.DeviceInfo";

		private Address suppliedAddress;
		private Address detectedAddress;
		private string clientName;
		private long displayWidth;
		private long displayHeight;

		public DeviceInfoImpl()
		{
		}

		public virtual Address getAddress(bool trustClientSupplied)
		{
			return trustClientSupplied && suppliedAddress != null ? suppliedAddress : detectedAddress;
		}

		public virtual void setSuppliedAddress(Address address) { suppliedAddress = address; }
		public virtual void setDetectedAddress(Address address) { detectedAddress = address; }
		public virtual string getClientName() { return clientName; }
		public virtual void setClientName(string name) { clientName = name; }
		public virtual long getDisplayWidth() { return displayWidth; }
		public virtual void setDisplayWidth(long width) { displayWidth = width; }
		public virtual long getDisplayHeight() { return displayHeight; }
		public virtual void setDisplayHeight(long height) { displayHeight = height; }

		/// <summary>
		/// Saves a copy of the device in the state map.
		/// </summary>
		public virtual void persist(java.util.Map state)
		{
			state.put(STATE_KEY, MemberwiseClone());
		}

		/// <summary>
		/// Takes back the device persist saved; false when the map holds none.
		/// </summary>
		public virtual bool recover(java.util.Map state)
		{
			DeviceInfoImpl saved = state.get(STATE_KEY) as DeviceInfoImpl;
			if (saved == null)
			{
				return false;
			}
			suppliedAddress = saved.suppliedAddress;
			detectedAddress = saved.detectedAddress;
			clientName = saved.clientName;
			displayWidth = saved.displayWidth;
			displayHeight = saved.displayHeight;
			return true;
		}
	}
}
