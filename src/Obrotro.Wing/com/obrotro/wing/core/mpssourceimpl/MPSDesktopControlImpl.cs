/*
 * Powers off one desktop resource through the source's farm facade and turns transaction failures
 * into the wing exception types. powerOff needs an access token for the source in the given
 * Context and reads the desktop's id and display name from the resource attributes. It then calls
 * the facade and passes any TransactionStatusException to handleTSException, which throws in every
 * case. The error id chooses the exception: permission, not-found, desktop-unavailable ids from a
 * static map, access-token conversion, and finally SourceIOException for anything else.
 */
using System;

namespace com.obrotro.wing.core.mpssourceimpl {

public class MPSDesktopControlImpl : com.obrotro.wing.core.mpssource.MPSDesktopControl {
    private MPSSourceImpl mpsSource;
    private Resource resource;
    
    /// <summary>
    /// Maps transaction error ids to desktop-unavailable reasons. It is filled once in the static
    /// constructor and only read after that.
    /// </summary>
    private static readonly java.util.HashMap ERROR_TYPE_MAP = new java.util.HashMap();

    static MPSDesktopControlImpl() {
        ERROR_TYPE_MAP.put(com.obrotro.wing.core.xmlclient.types.TransactionStatusException.ErrorId_WorkstationInMaintenancePowerOff,
            com.obrotro.wing.types.DesktopUnavailableErrorType.WORKSTATION_IN_MAINTENANCE);
        ERROR_TYPE_MAP.put(com.obrotro.wing.core.xmlclient.types.TransactionStatusException.ErrorId_NoMachine,
            com.obrotro.wing.types.DesktopUnavailableErrorType.NO_AVAILABLE_WORKSTATION);
    }

    public MPSDesktopControlImpl(MPSSourceImpl mpsSource, Resource resource) {	
        this.mpsSource = mpsSource;	
        this.resource = resource;
    }
    
    public virtual void powerOff(Context env)  {	
        com.obrotro.authentication.tokens.AccessToken accessToken = env.getAccessToken(mpsSource.getName());
        // A missing token fails before any resource attribute is read or the facade is called.
        if (accessToken == null) {
            throw new com.obrotro.wing.AccessTokenRequiredException("Access token required for power off transaction",
                mpsSource.getName(),
                mpsSource);
        }
        
        System.String desktopId = (System.String)(resource.getAttributeString("Obrotro.IdAtSource"));
        System.String displayName = (System.String)(resource.getAttributeString("Obrotro.DisplayName"));
        try {
            mpsSource.getFarmFacade().powerOffDesktop(env, accessToken, desktopId, displayName);
        }
        catch (com.obrotro.wing.core.xmlclient.types.TransactionStatusException tse) {
            com.obrotro.wing.core.xmlclient.types.TransactionStatusException _tse;
            {
                _tse = tse;
                // handleTSException never returns normally, so a transaction failure from the
                // facade always ends powerOff with one of its exceptions.
                handleTSException(_tse, "power off transaction", accessToken);
            }
        }
    }
    
    private void handleTSException(com.obrotro.wing.core.xmlclient.types.TransactionStatusException tse, System.String operation, com.obrotro.authentication.tokens.AccessToken accessToken)  {
        // Order matters: the fixed ids here are checked before the map and the token conversion,
        // and the first match chooses the exception.
        if (tse.getErrorId().Equals("OperationNotPermitted")) {
            throw new com.obrotro.wing.UnsupportedResourceOperationException("Resource does not permit power off operation", 
                resource.getAttributeString("Obrotro.Id"));
        }
        
        if (tse.getErrorId().Equals("ResourceNotFound") || tse.getErrorId().Equals("AccessDeniedToUser")) {
            throw new com.obrotro.wing.NoSuchResourceException("Could not find resource",
                (System.String)(resource.getAttributeString("Obrotro.Id")));
        }
        
        com.obrotro.wing.DesktopUnavailableException due = convertToDesktopException(tse);
        if (due != null) {
            throw due;
        }
        
        // A null result means no access-token exception applies, so the code falls through to the
        // final SourceIOException.
        com.obrotro.wing.AccessTokenException ate = com.obrotro.wing.core.xmlclient.util.AccessStatusConverter.convertToException(tse, 
            "Access token exception in " + operation,
            accessToken,
            mpsSource.getName(),
            mpsSource,
            mpsSource);
        if (ate != null) {
            throw ate;
        }
        
        // Assume unhandled exceptions indicate source unavailability
        throw new com.obrotro.wing.SourceIOException(tse);
    }
    
    private com.obrotro.wing.DesktopUnavailableException convertToDesktopException(com.obrotro.wing.core.xmlclient.types.TransactionStatusException tse) {
        // For example, ErrorId_NoMachine gives NO_AVAILABLE_WORKSTATION, wrapped with the original
        // exception. An unmapped id gives null.
        com.obrotro.wing.types.DesktopUnavailableErrorType dueType = 
            (com.obrotro.wing.types.DesktopUnavailableErrorType)(ERROR_TYPE_MAP.get(tse.getErrorId()));
        if (dueType != null) {
            return new com.obrotro.wing.DesktopUnavailableException(dueType, tse);
        } else {
            return null;
        }
    }
    
    public new virtual System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}

}
