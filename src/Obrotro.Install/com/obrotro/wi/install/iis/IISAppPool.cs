using System;
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.iis
{
/**
 * Interface to IIS Application pool objects, accessible through the IIS AD Service Interface.    
 */
public class IISAppPool : IISService
{

    private const String PROP_APP_POOL_STATE = "AppPoolState";
    
    private static String getADSPath(String appPoolName)
    {
        // The pool name is appended to APP_POOLS_MONIKER after one slash, so appPoolName must be a
        // bare name, not a full path.
        return APP_POOLS_MONIKER + "/" + appPoolName;
    }
        
    /**
     * Obtains a IIS App Pool object for the named app pool 
     * 
     * @param appPoolName the name of the app pool to find the object for. Should not be a full path.
     * 
     * @return an object that can be used to configure this app pool in IIS
     */
    public static IISAppPool getAppPoolObj(String appPoolName) 
    {
        // Each call builds a new object; none is cached.
        return new IISAppPool(appPoolName);
    }        
    
    /**
     * Determines the status of the service represented by the object.
     * @return an object representing the service state. It should be compared with the values ADS_SERVICE_STATUS_BITMAP.
     * @roseuid 3B80DAE6031B
     * @throws SiteLibException
     */
    public override int getServiceStatus()
    {
        // AppPoolState is read as the status. restartService treats the value 4 as stopped.
        return getIntegerPropertyValue(PROP_APP_POOL_STATE);
    }
    
    public IISAppPool(String appPoolName) : base(getADSPath(appPoolName))
    {
    }
}
}
