using System;
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.iis
{
/**
 * Interface to IIS Web Server objects, accessible through the IIS AD Service Interface.    
 */
public class IISWebServer : IISService
{

    private const String PROP_SERVER_STATE = "ServerState";
    
    private static String getADSPath(String site)
    {
        // The site name is appended to BASE_MONIKER after one slash, so site must be a bare name,
        // not a full path.
        return BASE_MONIKER + "/" + site;
    }
    
    /**
     * Obtains a IIS Web Server object for the named Website and all of its 
     * sub-entities. 
     * @param site the name of the Website to find the object for, which is not a full path.
     * @return an object that can be used to configure this Website (and all of its subnodes) in IIS
     */
    public static IISWebServer getWebServerObj(String site) 
    {
        // A new object is built on every call; nothing is cached.
        return new IISWebServer(site);
    }


    
    /**
     * Determines the status of the service represented by the object.
     * 
     * @return an object representing the service state. It should be compared with the values ADS_SERVICE_STATUS_*.
     * @roseuid 3B80DAE6031B
     * @throws SiteLibException
     */
    public override int getServiceStatus()
    {
        // Reads ServerState as the status. restartService treats the value 4 as stopped.
        return getIntegerPropertyValue(PROP_SERVER_STATE);
    }
    
    public IISWebServer(String site) : base(getADSPath(site))
    {
    }
}
}
