using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 *  Represents an Authentication ticket issued by MPS credential service.
	 */
	public class MPSAuthTicket
		: AccessToken
	{
		private String ticket;
		private MPSAuthTicketType ticketType;
		private AccountIdentity userIdentity;

		/**
		 * Creates a new MPS AuthTicket based access token.
		 *
		 * @param ticket   a string with MPS issued ticket.
		 *
		 * @param userIdentity
		 *                 an AccountIdentity associated with this ticket.
		 *
		 * @exception      IllegalArgumentException if the ticket or the userIdentity
		 *                 parameters are null or invalid.
		 */
		public MPSAuthTicket(String ticket, AccountIdentity userIdentity)
		{
			if (ticket == null)
			{
				throw new java.lang.IllegalArgumentException("Ticket must be non-null & non-empty");
			}

			if (ticket.Length != 30)
			{
				throw new java.lang.IllegalArgumentException("Ticket must be 30 characters");
			}

			if (userIdentity == null)
			{
				throw new java.lang.IllegalArgumentException("UserIdentity cannot be null");
			}

			this.ticket = ticket;
			ticketType = MPSAuthTicketType.CTXS1;
			this.userIdentity = userIdentity;
		}

		/**
		 * Returns the ticket type of this access token.
		 *
		 * @return the name of the ticket type.
		 */
		public virtual String getTicketType()
		{
			return ticketType.getName();
		}

		public override String getUserIdentity()
		{
			this.checkStatus();
			return "[MPSAuthTicket for " + userIdentity + "]";
		}

		public override String getShortUserName()
		{
			this.checkStatus();
			return userIdentity.getAccount();
		}

		/**
		 * Returns the full user ticket of this access token as issued
		 * by the MPS credential service.
		 *
		 * @return The user ticket.
		 */
		public virtual String getTicketValue()
		{
			this.checkStatus();
			return ticket;
		}

		/**
		 * Returns the first part (User name) in the full ticket as returned by
		 * getTicketValue(). The ticket is assumed to be in the following format
		 * username<domain.ext>password
		 *
		 * @return The first portion of the ticket.
		 */
		public virtual String getTicketUser()
		{
			this.checkStatus();
			return userIdentity.getAccount("");
		}

		/**
		 * Returns the second part (Domain or Tree) in the full ticket as issued by
		 * MPS credential service. The ticket is assumed to be in the following format
		 * username<domain.ext>password
		 *
		 * @return The second part of the ticket.
		 */
		public virtual String getTicketDomain()
		{
			this.checkStatus();
			return "\\" + ticket.Substring(ticket.Length / 2 - 1);
		}

		/**
		 * Returns the third part (password) in the full ticket as issued by
		 * MPS credential service. The ticket is assumed to be in the following format
		 * username<domain.ext>password
		 *
		 * @return The third part of the ticket.
		 */
		public virtual String getTicketPassword()
		{
			this.checkStatus();
			return ticket.Substring(0, ticket.Length / 2 - 1);
		}

		/**
		 * Returns the AccountIdentity for the Account associated with this AuthTicket
		 *
		 * @return an AccountIdentity object
		 */
		public override AccountIdentity getAccountIdentity()
		{
			this.checkStatus();
			return userIdentity;
		}

		public override void destroy()
		{
			ticket = null;
		}

		private void checkStatus()
		{
			if (ticket == null)
			{
				throw new java.lang.IllegalStateException("Attempting to use a destroyed Access Token");
			}
		}
	}
}
