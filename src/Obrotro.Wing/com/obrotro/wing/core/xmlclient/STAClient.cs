/*
 * Declares a Java-style interface whose implementations produce a ServiceAddressTicket from a
 * group, server addresses, an access token and an application name, and are released with dispose.
 */
using System;

using com.ms.vjsharp.cor;

using com.obrotro.wing.config;
using com.obrotro.wing.types;
using com.obrotro.authentication.tokens;

namespace com.obrotro.wing.core.xmlclient
{
    [JavaInterface]
    public interface STAClient
    {
        /// <summary>
        /// The attribute records that getTicket may throw SourceIOException.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
        ServiceAddressTicket getTicket(STAGroup stagroup, ServiceAddress icaServerAddress, ServiceAddress cgpServerAddress, ServiceAddress cgpIcaServerAddress, ServiceAddress sslRelayAddress, AccessToken token, String applicationName, bool tryV4Tickets);
        void dispose();
    }
}
