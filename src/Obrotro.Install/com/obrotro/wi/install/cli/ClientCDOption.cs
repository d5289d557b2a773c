using System;
using com.obrotro.wi.install.cli;

namespace com.obrotro.wi.install.cli
{
    /// <summary>
    /// Specifies installation of the Webinterface client components from a client install
    /// (or later) CD.  This option is exactly like the site option, but assumes both
    /// the correct directory structure and that the client components have been or
    /// will be installed by the Webinterface installer using the local version of shared.exe 
    /// at runtime.
    /// </summary>
    public class ClientCDOption : Option
    {
        /// <summary>
        /// Build an option including a specific client install CD path.  (NOTE: this location
        /// is only checked to see if it is a valid path, not whether it is a valid CD!)
        /// </summary>
        ///
        /// <param name="clientCDSrcPath">input path to client CD</param>
        public ClientCDOption(String clientCDSrcPath)
        {
            // The syntax check comes first; after that the path must be an existing directory
            // named "Clients", ignoring case.
            if (!Util.getUtil().isValidFilePath(clientCDSrcPath))
            {
                throw new SiteLibException(SiteLibException.INVALID_CLIENT_CD,
                                           clientCDSrcPath);
            }
            java.io.File folder=new java.io.File(clientCDSrcPath);

            if (!folder.isDirectory() ||
                !String.Equals(folder.getName(), "Clients",
                             StringComparison.OrdinalIgnoreCase))
            {
                throw new SiteLibException(SiteLibException.INVALID_CLIENT_CD,
                                           clientCDSrcPath);
            }
            // Only the path is stored here; the environment is not changed until actOn runs.
            this.clientCDSrcPath = clientCDSrcPath;
        }
        /// <summary>
        /// invokes this option
        /// </summary>
        ///
        /// <param name="actEnv">input action environment</param>
        public override void actOn(ActionEnvironment actEnv)
        {
            actEnv.setClientCDSrcPath(clientCDSrcPath);
        }


        /// <summary>
        /// returns description of option
        /// </summary>
        ///
        /// <returns>description of option</returns>
        public override String ToString()
        {
            return "Client CD: " + clientCDSrcPath;
        }


        /// <summary>
        /// source path to Client CD components specified on CL
        /// </summary>
        public String clientCDSrcPath;
    }
}
