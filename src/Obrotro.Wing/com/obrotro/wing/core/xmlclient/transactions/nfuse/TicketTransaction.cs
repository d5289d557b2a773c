using System;

using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;
using IOConfig = com.obrotro.wing.core.xmlclient.IOConfig;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
    /// <summary>
    /// Requests an authentication ticket; needs an access token and a non-empty ticket tag.
    /// </summary>
    public class TicketTransaction : NFuseAccessConditionTransaction
    {
        /**
         * Authentication ticket to be sent back to client.
         */
        private com.obrotro.authentication.tokens.MPSAuthTicket ticket;

        /**
         * Ticket type.
         */
        private String ticketType;

        /**
         * Access token .
         */
        private com.obrotro.authentication.tokens.AccessToken accessToken;

        /**
         * Time to live.
         */
        private String timeToLive;

        /**
         * Ticket tag.
         */
        private String ticketTag;

        /**
         * Launch reference.
         */
        private String launchReference;

        /**
         * Constructor
         * @param ioConfig.
         * @param mpsService MPS service to be connected.
         * @throws WireException In the case of a failure caused by a communication or translation error.
         */
        public TicketTransaction(IOConfig ioConfig, MPSService mpsService)
            : base(ioConfig, mpsService)
        {
        } // TicketTransaction

        /**
         * Sets the client's access token.
         * 
         * @param accessToken The client's access token.
         */
        public virtual void setAccessToken(com.obrotro.authentication.tokens.AccessToken accessToken)
        {
            this.accessToken = accessToken;
        } // setAccessToken

        /**
         * Sets the launch reference.
         * 
         * @param launchReference The launch reference.
         */
        public virtual void setLaunchReference(String launchReference)
        {
            this.launchReference = launchReference;
        } // setLaunchReference

        /**
         * Sets the ticket tag.
         * 
         * @param ticketTag The ticket tag.
         */
        public virtual void setTicketTag(String ticketTag)
        {
            this.ticketTag = ticketTag;
        } // setTickTag

        /**
         * Sets the ticket type.
         * 
         * @param ticketType The ticket type.
         */
        public virtual void setTicketType(String ticketType)
        {
            this.ticketType = ticketType;
        } // setTicketType

        /**
         * Sets the time to live.
         * 
         * @param timeToLive The time to live.
         */
        public virtual void setTimeToLive(String timeToLive)
        {
            this.timeToLive = timeToLive;
        } // setTimeToLive


        /**
         * Implementation Interface for a Transaction
         *
         * @throws TransactionStatusException If the transaction failed.
         * @throws WireException	If the transaction could not be completed due to
         * some recoverable transaction error.
         */
        public override void TransactImpl()
        {
            // Runs before the credential checks, so a null access token reaches this call.
            checkIntegratedAuthCapability(accessToken);

            RequestTicket requestTicket = new RequestTicket();

            ResponseTicket responseTicket = new ResponseTicket();

            if (accessToken != null)
            {
                requestTicket.Credentials = AccessTokenConverter.accessTokenToNFuseCredentials(accessToken, this.getMPSService().getConnectionConfig().getIntegratedAuthentication(), queryServiceRequiresSids(accessToken));
            }

            // The credentials must carry either a password or a link-authentication marker;
            // otherwise the request is never sent.
            if (requestTicket.Credentials == null || (requestTicket.Credentials.Password == null && requestTicket.Credentials.LinkAuthenticated == null))
            {
                throw new InternalException("InternalError");
            }

            //
            // Ticket type
            //
            TicketType type = new TicketType();
            // Ticket type, time to live and launch reference are sent as given, even when null.
            type.Text = ticketType;
            requestTicket.TicketType = type;

            //
            // Ticket tag
            //
            if (ticketTag != null && ticketTag.Length > 0)
            {
                requestTicket.TicketTag = ticketTag;
            }
            else
            {
                // Unlike the launch reference request, the ticket tag is checked only after the
                // credentials have been built.
                throw new InternalException("NoTicketTag");
            }

            //
            // Tiem to live
            //
            requestTicket.TimetoLive = timeToLive;
            //
            // Launch reference
            //
            requestTicket.LaunchRef = launchReference;

            //
            // Session Context
            //
            requestTicket.SessionContext = AccessConditionsConverter.accessConditionsToNFuseSessionContext(accessConditions);

            //
            // Send the message
            //
            XmlMessage[] response = sendAndReceiveXmlMessage(requestTicket, accessToken);

            //
            // Process the resposne
            //
            XmlMessage message = response[0];
            if (message is ResponseTicket)
            {
                responseTicket = (ResponseTicket)message;

                // A typed reply can still carry an error id or MPS error; the ticket is built only
                // when no error was raised.
                if (responseTicket.ErrorId != null || responseTicket.MPSError != null)
                {
                    handleResponseError(responseTicket);
                }

                com.obrotro.authentication.AccountIdentity identity = accessToken.getAccountIdentity();

                if (identity == null)
                {
                    // Tokens without an account identity get a fixed anonymous client identity so
                    // the ticket always has one.
                    identity = new com.obrotro.authentication.AccountIdentity("Client", "Anonymous", null);
                }

                ticket = new com.obrotro.authentication.tokens.MPSAuthTicket(responseTicket.Ticket, identity);
            }
            else if (message is ResponseError)
            {
                // The ticket tag is passed so it can be substituted into the error text.
                handleResponseError(message, new String[] { ticketTag });
            }
            else
            {
                throw new WireException("BadCharlotteSyntax");
            }
        } // Transact

        /**
         * Gets the authentication ticket.
         * 
         * @return The <code>MPSAuthTicket</code> instance.
         */
        public virtual com.obrotro.authentication.tokens.MPSAuthTicket getTicket()
        {
            return ticket;
        } // getTicket
    } // class TicketTransaction
} // namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
