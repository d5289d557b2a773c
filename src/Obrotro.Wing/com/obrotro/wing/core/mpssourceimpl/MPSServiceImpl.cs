/*
 * Holds one MPS connection's configuration together with a capability list that stays undiscovered
 * until setCapabilities supplies it. getCapabilities and hasCapability throw IllegalStateException
 * while no list is set, so callers check capabilitiesDiscovered first.
 */
using com.obrotro.wing.config;
using com.obrotro.wing.core.mpssource;

using java.util;

namespace com.obrotro.wing.core.mpssourceimpl
{
    public class MPSServiceImpl
    : MPSService
    {
        //==========================================================================
        // Constrcutors
        //==========================================================================
        public MPSServiceImpl(MPSConnectionConfig connectionConfig)
        {
            // A null config throws IllegalArgumentException, so a constructed instance always has
            // a config, and its capabilities start undiscovered.
            this.connectionConfig = null;
            capabilityList = null;
            
            if (connectionConfig == null)
            {
                throw new java.lang.IllegalArgumentException(
                    "Connection config must be non-null");
            }
            this.connectionConfig = connectionConfig;
        }

        //==========================================================================
        // MPSService implementation
        //==========================================================================
        public virtual MPSConnectionConfig getConnectionConfig()
        {
            return connectionConfig;
        }

        public virtual bool capabilitiesDiscovered()
        {
            return capabilityList != null;
        }
        
        public virtual List getCapabilities()
        {
            if (capabilityList == null)
            {
                throw new java.lang.IllegalStateException(
                        "Capability list not initialized");
            }
            return capabilityList;
        }
        
        /// <summary>
        /// Null is rejected, so once discovered the list cannot become undiscovered again. A later
        /// call replaces the list, and the caller's own list is kept, so later changes to it show
        /// through.
        /// </summary>
        public virtual void setCapabilities(List capabilityList)
        {
            if (capabilityList == null)
            {
                throw new java.lang.IllegalArgumentException(
                        "Capability list must be non-null");
            }
            this.capabilityList = capabilityList;
        }
        
        /// <summary>
        /// The null capability check runs before the discovery check, and membership goes by the
        /// list's contains.
        /// </summary>
        public virtual bool hasCapability(MPSServiceCapabilityType capability)
        {
            if (capability == null)
            {
                throw new java.lang.IllegalArgumentException("Capability must be non-null");
            }
            if (capabilityList == null)
            {
                throw new java.lang.IllegalStateException("Capability list not initialized");
            }
            return capabilityList.contains(capability);
        }
        
        //==========================================================================
        // Private members
        //==========================================================================
        private MPSConnectionConfig connectionConfig;
        private List capabilityList;
        //==========================================================================
        // End of Class
        //==========================================================================
    }
}
