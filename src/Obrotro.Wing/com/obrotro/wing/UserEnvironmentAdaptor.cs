namespace com.obrotro.wing
{
	/// <summary>
	/// The engine's view of one user's session with the host: state maps of several lifetimes and
	/// the session cache.
	/// </summary>
	public interface UserEnvironmentAdaptor : Component
	{
		java.util.Map getSessionCache();

		java.util.Map getSessionState();

		java.util.Map getClientSessionState();

		java.util.Map getUserState();

		java.util.Map getDeviceState();

		/// <summary>
		/// Saves the state maps to the host.
		/// </summary>
		void commitState();

		bool isCommitted();

		/// <summary>
		/// Drops all state held for the user.
		/// </summary>
		void destroy();
	}
}
