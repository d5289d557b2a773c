using com.obrotro.wing;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;

namespace com.obrotro.wing.core.ftaprovider
{

/**
FTALaunch represents a Launch for an Application, which launces the Application
to open the given Document.
This class is implemented as a wrapper around the MPSLaunch class
**/

public class FTALaunch : MPSLaunch
{
        public MPSLaunch mpslaunch;
        public string docURL;
        public FTALaunch (MPSLaunch m, string d) 
        {
                // Both arguments are required; a null player or address would only fail later at
                // launch time.
                if (m == null || d == null) 
                        throw new java.lang.IllegalArgumentException("FTALaunch: constructor cannot have null argument");	
                mpslaunch = m;
                docURL = d;
        }

        /// <summary>
        /// Delegates to the wrapped player's launch, then replaces its command line with the
        /// document address so the application opens that document.
        /// </summary>
        public virtual CommonAppLaunchInfo launch(java.util.HashMap @params,
                                          Context env,
                                          AppLaunchParams appLaunchParams) 
        {
                CommonAppLaunchInfo launchinfo = 
                        mpslaunch.launch (@params, env, appLaunchParams);
                launchinfo.setCommandLine(docURL);
                return launchinfo;
        }
}
}
