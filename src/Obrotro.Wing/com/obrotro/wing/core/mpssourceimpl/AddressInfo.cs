/*
 * Turns the raw address strings and their AddressType tags from the XML service into
 * ServiceAddress values once, in the constructor, and keeps them with a ticket tag and a
 * connection config. No member assigns the fields after construction, so each getter returns the
 * values fixed then. A port that is not a number makes the constructor throw, so no partly built
 * object is returned.
 */
using System;

namespace com.obrotro.wing.core.mpssourceimpl {

public sealed partial class AddressInfo {
    private com.obrotro.wing.types.ServiceAddress serverAddress;
    private com.obrotro.wing.types.ServiceAddress sslRelayAddress;
    private System.String ticketTag;
    private com.obrotro.wing.types.ServiceAddress cgpAddress;
    private com.obrotro.wing.config.MPSConnectionConfig connection;

    public AddressInfo(System.String serverAddress, com.obrotro.wing.core.xmlclient.types.AddressType serverAddressType, System.String sslRelayAddress, com.obrotro.wing.core.xmlclient.types.AddressType sslRelayAddressType, 
        System.String ticketTag, System.String cgpAddress, com.obrotro.wing.core.xmlclient.types.AddressType cgpAddressType, com.obrotro.wing.config.MPSConnectionConfig connection) {
        // Any of the three addresses may be null; the matching field then stays null and its
        // getter returns null.
        this.serverAddress = toServiceAddress(serverAddress, serverAddressType);
        this.sslRelayAddress = toServiceAddress(sslRelayAddress, sslRelayAddressType);
        this.ticketTag = ticketTag;
        this.cgpAddress = toServiceAddress(cgpAddress, cgpAddressType);
        this.connection = connection;
    }

    /// <summary>
    /// An address as the XML service gave it: a URI is kept whole as the host, a port-only
    /// address has an unspecified host, and any other has "host" or "host:port"; null for null.
    /// </summary>
    private static com.obrotro.wing.types.ServiceAddress toServiceAddress(System.String address, com.obrotro.wing.core.xmlclient.types.AddressType type) {
        if (address == null) {
            return null;
        }
        if (type == com.obrotro.wing.core.xmlclient.types.AddressType.URI) {
            return new com.obrotro.wing.types.ServiceAddress(address, 0);
        }
        if (type == com.obrotro.wing.core.xmlclient.types.AddressType.PORT) {
            // Int32.Parse throws FormatException or OverflowException if the text is not a whole
            // number in Int32 range.
            return new com.obrotro.wing.types.ServiceAddress(System.Int32.Parse(address));
        }
        // Splitting at the last colon means "host:8080" gives host "host" and port 8080, and any
        // earlier colons stay in the host part.
        int colon = address.LastIndexOf(':');
        if (colon < 0) {
            return new com.obrotro.wing.types.ServiceAddress(address, 0);
        }
        return new com.obrotro.wing.types.ServiceAddress(address.Substring(0, colon), System.Int32.Parse(address.Substring(colon + 1)));
    }

    public com.obrotro.wing.types.ServiceAddress getServerAddress() {
        return serverAddress;
    }

    public com.obrotro.wing.types.ServiceAddress getSSLRelayAddress() {
        return sslRelayAddress;
    }

    public System.String getTicketTag() {
        return ticketTag;
    }

    public com.obrotro.wing.types.ServiceAddress getCGPAddress() {
        return cgpAddress;
    }

    public com.obrotro.wing.config.MPSConnectionConfig getConnection() {
        return connection;
    }

    /// <summary>
    /// Hides Object.MemberwiseClone and calls ObjectImpl.clone on this before returning the shallow
    /// copy, so the copy shares the same ServiceAddress and config instances.
    /// </summary>
    public new System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }

    public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // end class AddressInfo

}
