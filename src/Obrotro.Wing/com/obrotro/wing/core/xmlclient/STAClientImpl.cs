using System;

using com.obrotro.wing.config;
using com.obrotro.wing.core.xmlclient.transactions.sta;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.types;
using com.obrotro.authentication.tokens;

namespace com.obrotro.wing.core.xmlclient
{
    /// <summary>
    /// Gets Secure Gateway tickets from the Secure Ticket Authorities of a gateway route, each
    /// named by its URL (e.g. "http://sta1:80/scripts/ctxsta.dll"), trying them in order.
    /// </summary>
    public class STAClientImpl : STAClient
    {
        /// <summary>
        /// The authority id type asked for: an authority names itself by its STA id.
        /// </summary>
        private const String AUTHORITY_ID_TYPE = "STA";
        private static readonly String[] TICKET_TYPES = { "STA-v1" };
        private static readonly String[] TICKET_TYPES_V4 = { "STA-v4", "STA-v1" };

        private IOConfig ioConfig;

        public STAClientImpl(IOConfig ioConfig, StaticEnvironmentAdaptor env)
        {
            this.ioConfig = ioConfig;
        }

        /// <summary>
        /// The ticket stands for the server addresses, which the authority keeps with it under the
        /// names of the parameters; the client presents it as the issuing authority's id and the
        /// ticket, joined by ";", for the gateway to redeem there.
        /// </summary>
        public virtual ServiceAddressTicket getTicket(STAGroup stagroup, ServiceAddress icaServerAddress, ServiceAddress cgpServerAddress, ServiceAddress cgpIcaServerAddress, ServiceAddress sslRelayAddress, AccessToken token, String applicationName, bool tryV4Tickets)
        {
            java.util.Map values = new java.util.HashMap();
            putAddress(values, "ICAAddress", icaServerAddress);
            putAddress(values, "CGPAddress", cgpServerAddress);
            putAddress(values, "CGPICAAddress", cgpIcaServerAddress);
            putAddress(values, "SSLRelayAddress", sslRelayAddress);
            if (applicationName != null)
            {
                values.put("AppName", applicationName);
            }
            Exception lastFailure = null;
            java.util.Iterator it = stagroup.getAuthorities().iterator();
            while (it.hasNext())
            {
                Uri sta = new Uri((String) it.next());
                try
                {
                    STATicketTransaction tran = new STATicketTransaction(ioConfig, sta.Scheme, sta.Host, sta.Port, sta.AbsolutePath);
                    tran.setAllowedTicketTypes(tryV4Tickets ? TICKET_TYPES_V4 : TICKET_TYPES);
                    tran.setAllowedAuthorityIDType(AUTHORITY_ID_TYPE);
                    tran.setValues(values);
                    tran.Transact();
                    return new ServiceAddressTicket(tran.getAuthorityID() + ";" + tran.getTicket());
                }
                catch (WireException e)
                {
                    // The next authority is tried.
                    lastFailure = e;
                }
                catch (TransactionStatusException e)
                {
                    lastFailure = e;
                }
            }
            throw new SourceIOException("No Secure Ticket Authority issued a ticket", lastFailure);
        }

        private static void putAddress(java.util.Map values, String name, ServiceAddress address)
        {
            if (address != null)
            {
                values.put(name, address.getAddress());
            }
        }

        public virtual void dispose()
        {
        }
    }
}
