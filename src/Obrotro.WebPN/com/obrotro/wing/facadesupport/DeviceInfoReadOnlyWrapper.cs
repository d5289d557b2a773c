/*
 * Gives the engine a DeviceInfo it can read but not change. Getters forward to the wrapped device
 * on every call, and every setter throws the exception that readOnly builds.
 */
using com.obrotro.wing.types;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// The user's client device as the engine sees it: read through to the device, which only
	/// the facade changes.
	/// </summary>
	public class DeviceInfoReadOnlyWrapper : DeviceInfo
	{
		private DeviceInfo device;

		public DeviceInfoReadOnlyWrapper(DeviceInfo device)
		{
			this.device = device;
		}

		/// <summary>
		/// The trust flag is passed through unchanged, so the wrapped device still decides whether
		/// a supplied address is chosen over the detected one.
		/// </summary>
		public virtual Address getAddress(bool trustClientSupplied) { return device.getAddress(trustClientSupplied); }
		public virtual void setSuppliedAddress(Address address) { throw readOnly(); }
		public virtual void setDetectedAddress(Address address) { throw readOnly(); }
		public virtual string getClientName() { return device.getClientName(); }
		public virtual void setClientName(string name) { throw readOnly(); }
		public virtual long getDisplayWidth() { return device.getDisplayWidth(); }
		public virtual void setDisplayWidth(long width) { throw readOnly(); }
		public virtual long getDisplayHeight() { return device.getDisplayHeight(); }
		public virtual void setDisplayHeight(long height) { throw readOnly(); }

		private static java.lang.UnsupportedOperationException readOnly()
		{
			return new java.lang.UnsupportedOperationException("The device information is read-only here");
		}
	}
}
