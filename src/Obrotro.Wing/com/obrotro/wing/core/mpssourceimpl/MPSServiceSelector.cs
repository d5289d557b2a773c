/*
 * Wraps the pool's service selector, which is taken once at construction, and returns its services
 * cast to MPSService. Marking services failed or tried, and clearing the tried set, go straight to
 * that selector, so its state decides what getService returns next.
 */
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.util.serviceselector;
using com.obrotro.wing;

namespace com.obrotro.wing.core.mpssourceimpl
{
    public class MPSServiceSelector
    {    
        public MPSServiceSelector(ServicePool servicePool, Logger logger)
        {
            serviceSelector = servicePool.getServiceSelector();
            this.logger = logger;
        }
        
        /// <summary>
        /// A selected service that is not an MPSService fails at this cast.
        /// </summary>
        public virtual MPSService getService()
        {
            return (MPSService) serviceSelector.getService();
        }
        
        public virtual void markFailed(MPSService service)
        {
            serviceSelector.markFailed(service);
        }
        
        public virtual void markTried(MPSService service)
        {
            serviceSelector.markTried(service);
        }
        
        public virtual void clearTriedServices()
        {
            serviceSelector.clearTriedServices();
        }
        
        //==========================================================================
        // Private instance fields
        //==========================================================================
        private ServiceSelector serviceSelector;
        private Logger logger;
        //==========================================================================
        // End of class
        //==========================================================================
    }
}
