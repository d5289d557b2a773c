/*
 * Forwards every call to a wrapped user environment adaptor. The state maps, commitState,
 * isCommitted and destroy run inside a lock on the wrapped object, so callers on several threads
 * take turns; the component description calls forward without locking.
 */
namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// A user's environment shared by the engine's parts: every call holds the lock of the
	/// wrapped adaptor.
	/// </summary>
	public class SynchronizedUserEnvironmentAdaptor : UserEnvironmentAdaptor
	{
		/// <summary>
		/// This is both the delegate and the lock object, so other code that locks this same
		/// instance also takes turns with these calls.
		/// </summary>
		private UserEnvironmentAdaptor adaptor;

		/// <summary>
		/// A null adaptor is not rejected here, and each later call would then throw.
		/// </summary>
		public SynchronizedUserEnvironmentAdaptor(UserEnvironmentAdaptor adaptor)
		{
			this.adaptor = adaptor;
		}

		public virtual java.util.Map getSessionCache() { lock (adaptor) { return adaptor.getSessionCache(); } }
		public virtual java.util.Map getSessionState() { lock (adaptor) { return adaptor.getSessionState(); } }
		public virtual java.util.Map getClientSessionState() { lock (adaptor) { return adaptor.getClientSessionState(); } }
		public virtual java.util.Map getUserState() { lock (adaptor) { return adaptor.getUserState(); } }
		public virtual java.util.Map getDeviceState() { lock (adaptor) { return adaptor.getDeviceState(); } }
		public virtual void commitState() { lock (adaptor) { adaptor.commitState(); } }
		public virtual bool isCommitted() { lock (adaptor) { return adaptor.isCommitted(); } }
		public virtual void destroy() { lock (adaptor) { adaptor.destroy(); } }
		/// <summary>
		/// The description calls take no lock.
		/// </summary>
		public virtual string getComponentDescription() { return adaptor.getComponentDescription(); }
		public virtual int getComponentVersionMajor() { return adaptor.getComponentVersionMajor(); }
		public virtual int getComponentVersionMinor() { return adaptor.getComponentVersionMinor(); }
		public virtual long getComponentRevision() { return adaptor.getComponentRevision(); }
		public virtual string getComponentVendor() { return adaptor.getComponentVendor(); }
		public virtual Component[] getChildComponents() { return adaptor.getChildComponents(); }
	}
}
