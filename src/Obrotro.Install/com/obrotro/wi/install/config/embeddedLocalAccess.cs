using com.obrotro.wi.install;
using com.obrotro.wi.install.config;

/*
* Defines the configuration data for HTML embedded local access of
* application accessed through the web interface.
*/

namespace com.obrotro.wi.install.config
{
	/// <summary>
	/// Like EmbeddedAccess, this type is marked signed, but it uses the local access type.
	/// </summary>
	public class EmbeddedLocalAccess : ApplicationAccess
	{
		
		/// <summary>
		/// Constructor for the EmbeddedLocalAccess class.
		/// </summary>
		public EmbeddedLocalAccess()
		{
			accessType = ApplicationAccess.EMBEDDED_LOCAL_ACCESS;
			signed = true;
		}
	}
}
