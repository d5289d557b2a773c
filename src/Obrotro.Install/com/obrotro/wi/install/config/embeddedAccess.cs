using com.obrotro.wi.install;
using com.obrotro.wi.install.config;

/*
* Defines the configuration data for HTML embedded access of
* application accessed through the web interface.
*/

namespace com.obrotro.wi.install.config
{
	/// <summary>
	/// Embedded access is marked as signed.
	/// </summary>
	public class EmbeddedAccess : ApplicationAccess
	{
		
		/// <summary>
		/// constructor for the EmbeddedAccess class.
		/// </summary>
		public EmbeddedAccess()
		{
			accessType = ApplicationAccess.EMBEDDED_ACCESS;
			signed = true;
		}
	}
}
