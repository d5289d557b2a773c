using System;

namespace com.obrotro.wi.install {
    /// <summary> Defines constants used throughout the sitelib/installer
    /// program.</summary>
	public class InstallConstants
	{
		
		/// <summary>    Bootstrap conf file </summary>
		public const System.String BOOTSTRAP_CONF_FILE = "bootstrap.conf";
		
		/// <summary>    Bootstrap conf file default</summary>
		public const System.String BOOTSTRAP_CONF_DEFAULT_FILE = BOOTSTRAP_CONF_FILE + ".default";
		
		/// <summary>    WebInterface conf file</summary>
		public const System.String WEBINTERFACE_CONF_FILE = "WebInterface.conf";
		
		/// <summary>    WebInterface conf file default</summary>
		
		public const System.String WEBINTERFACE_CONF_DEFAULT_FILE = WEBINTERFACE_CONF_FILE + ".default";
		
		/// <summary>    Default config.xml file to include in client side link files</summary>
		public const System.String DEFAULT_CLIENT_CONFIG_FILE = "config.xml";
		
		/// <summary>    Name of PNA zip file located in www/wi/components/pnagent </summary>
		public const System.String PNA_ZIP_FILE = "pna.zip";

		/// <summary>    Name of common zip file located in the Program Neighborhood Agent
        /// install directory.</summary>
		public const System.String COMMON_ZIP_FILE = "common.zip";
		
		/// <summary>    Name of folder for Web Interface site directory
        /// conf files. </summary>
		public const System.String SITE_CONF_DIRECTORY = "conf";

        /// <summary>
        /// The private constructor stops instances, since the class only holds constants.
        /// </summary>
        private InstallConstants()
        {
        }
    }
}
