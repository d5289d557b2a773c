using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.logging;

namespace com.obrotro.wi.install.iis
{
/**
 * Base interface to a service under IIS, accessible through the IIS AD Service Interface. 
 */
public abstract class IISService : IISObject
{
    /// <summary>
    /// The only status restartService treats as stopped. Every other value, including transitional
    /// ones, leads to a restart.
    /// </summary>
    private const int SERVICE_STATUS_STOPPED = 4;
   
    public IISService(String adsPath) : base(adsPath)
    {
    }
    
    /**
     * Obtains a value that identifies the current status of the service this object represents.
     * The possible values correspond to the IIS enumerations ADS_SERVICE_STATUS_*
     * 
     * @return the status associated with the object
     * @throws SiteLibException
     */
    public abstract int getServiceStatus();

    /**
     * Stops this service, if supported.
     * @roseuid 3B918F760157
     * @throws SiteLibException
     */
    public virtual void stopService()
    {
        // Any failure is logged with the ADS path and passed to handleError with the verb "stop".
        // The caught exception is not rethrown here.
        try
        {
            Object iisObj = getInternalObject();
            invokeMethod(iisObj, "Stop", null);
        } catch(Exception ex)
        {
            String errMesg = "stopService: Error stopping IIS service at location " + adsPath + " : " + ex.Message;
            Logger.getLogger().log(this, errMesg, MessageSeverity.ERROR);
            handleError(ex, "stop");
        }
      
    }
    
    /**
     * Starts this service, if supported.
     * @roseuid 3B918F760157
     * @throws SiteLibException
     */
    public virtual void startService()
    {
        try
        {
            Object iisObj = getInternalObject();
            invokeMethod(iisObj, "Start", null);
        }catch(Exception ex)
        {
            String errMesg = "startService: Error starting IIS service at location " + adsPath + " : " + ex.Message;
            Logger.getLogger().log(this, errMesg, MessageSeverity.ERROR);
            handleError(ex, "start");
        }
    }
    
    /**
     * Restarts this service, if it is not stopped.
     * @roseuid 3B918F760157
     * @throws SiteLibException
     */
    public virtual void restartService()
    {
        // A stopped service is left stopped. Otherwise it is stopped and started again, with the
        // status read only once beforehand.
        if(getServiceStatus() != SERVICE_STATUS_STOPPED)
        {
            stopService();
            startService();
        }
    }

}
}
