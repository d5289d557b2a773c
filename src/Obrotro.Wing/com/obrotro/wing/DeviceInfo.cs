using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// What is known of the user's client device: its name, its display and its address, as the
	/// client supplied it and as the web server saw it.
	/// </summary>
	public interface DeviceInfo
	{
		/// <summary>
		/// The client-supplied address when trustClientSupplied is set and there is one, else the
		/// detected address.
		/// </summary>
		Address getAddress(bool trustClientSupplied);

		void setSuppliedAddress(Address address);

		void setDetectedAddress(Address address);

		string getClientName();

		void setClientName(string name);

		long getDisplayWidth();

		void setDisplayWidth(long width);

		long getDisplayHeight();

		void setDisplayHeight(long height);
	}
}
