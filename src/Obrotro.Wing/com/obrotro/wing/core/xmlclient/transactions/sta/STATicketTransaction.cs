/*
 * Requests a ticket. It builds a RequestTicket from values set on the object beforehand, sends it
 * through the inherited sendAndReceiveXmlMessage, and copies the ticket, its type and version, and
 * the authority id and type from a successful ResponseTicket into fields that the getters return.
 * At least one allowed ticket type and one allowed authority id type must be set before
 * TransactImpl runs. The data, extra data, name/value map and refreshable flag are optional and
 * are sent only when non-null. Error responses go to the inherited handleResponseError.
 */
namespace com.obrotro.wing.core.xmlclient.transactions.sta
{
	using System;
	using com.ms.vjsharp.cor;

	public class STATicketTransaction : ParsedTransaction
	{
		/// <summary>
		/// Both allowed-type arrays are sent as given. The plural setters keep the caller's array
		/// itself, so later changes to it reach the request.
		/// </summary>
		private System.String[] allowedTicketTypes = null;
		private System.String[] allowedAuthorityIDTypes = null;

		private System.String data = null;
		private System.String xData = null;
		private java.util.Map values = null;
		/// <summary>
		/// Null leaves the Control element out of the request.
		/// </summary>
		private java.lang.Boolean refreshable = null;

		/// <summary>
		/// These stay null until a TransactImpl call succeeds.
		/// </summary>
		private System.String authorityID = null;
		private System.String authorityType = null;
		private System.String ticket = null;
		private System.String ticketType = null;
		private System.String ticketVersion = null;

		public STATicketTransaction(IOConfig ioconfig, System.String protocol, System.String host, int port, System.String path) : base(ioconfig, protocol, host, port, path)
		{
		}


		public virtual void  setAllowedTicketType(System.String type)
		{
			// Wraps one type in a one-element array, replacing any earlier list.
			this.allowedTicketTypes = new System.String[]{type};
		}

		public virtual void  setAllowedTicketTypes(System.String[] types)
		{
			this.allowedTicketTypes = types;
		}

		public virtual void  setAllowedAuthorityIDType(System.String types)
		{
			this.allowedAuthorityIDTypes = new System.String[]{types};
		}

		public virtual void  setAllowedAuthorityIDTypes(System.String[] types)
		{
			this.allowedAuthorityIDTypes = types;
		}

		public virtual void  setData(System.String data)
		{
			this.data = data;
		}

		public virtual void  setXData(System.String xData)
		{
			this.xData = xData;
		}

		public virtual void  setValues(java.util.Map values)
		{
			this.values = values;
		}

		public virtual void  setRefreshable(java.lang.Boolean refreshable)
		{
			this.refreshable = refreshable;
		}

		public virtual System.String getTicket()
		{
			return ticket;
		}

		public virtual System.String getTicketType()
		{
			return ticketType;
		}

		public virtual System.String getTicketVersion()
		{
			return ticketVersion;
		}

		public virtual System.String getAuthorityID()
		{
			return authorityID;
		}

		public virtual System.String getAuthorityType()
		{
			return authorityType;
		}

		public override void  TransactImpl()
		{
			com.obrotro.xml.GalretiaSTAProtocol.RequestTicket ticketRequest = new com.obrotro.xml.GalretiaSTAProtocol.RequestTicket();
			com.obrotro.xml.GalretiaSTAProtocol.ResponseTicket ticketResponse = new com.obrotro.xml.GalretiaSTAProtocol.ResponseTicket();

			//
			// client-config
			//
			if (this.allowedTicketTypes == null || this.allowedTicketTypes.Length < 1 || this.allowedAuthorityIDTypes == null || this.allowedAuthorityIDTypes.Length < 1)
			{
				// A null or empty list of either allowed type stops the transaction here, before
				// anything is sent.
				throw new com.obrotro.wing.core.xmlclient.types.InternalException("InternalError");
			}

			ticketRequest.AllowedTicketType = this.allowedTicketTypes;
			ticketRequest.AllowedAuthorityIDType = this.allowedAuthorityIDTypes;

			if (this.data != null)
			{
				ticketRequest.Data = this.data;
			}

			if (this.xData != null)
			{
				ticketRequest.XData = this.xData;
			}

			if (this.values != null)
			{
				// Walks the key set exactly size() times and fills Value in iteration order, so an
				// empty map still sends TicketData with a zero-length Value array. Keys and values
				// are cast to String. A blank key such as "  " or a null value throws
				// IllegalArgumentException.
				int sz = this.values.size();
				ticketRequest.TicketData = new com.obrotro.xml.GalretiaSTAProtocol.TicketData();
				ticketRequest.TicketData.Value = new com.obrotro.xml.GalretiaSTAProtocol.Value[sz];

				java.util.Iterator iter = this.values.keySet().iterator();
				for (int i = 0; i < sz; i++)
				{
					System.String name = (System.String) iter.next();

					if (name == null || name.Trim().Length < 1)
					{
						throw new java.lang.IllegalArgumentException("names not allowed to be null");
					}

					System.String val = (System.String) this.values.get(name);
					if (val == null)
					{
						throw new java.lang.IllegalArgumentException("values not allowed to be null");
					}

					com.obrotro.xml.GalretiaSTAProtocol.Value tv = new com.obrotro.xml.GalretiaSTAProtocol.Value();
					tv.name = name;
					tv.value = val;
					ticketRequest.TicketData.Value[i] = tv;
				}
			}
			if (this.refreshable != null)
			{
				ticketRequest.Control = new com.obrotro.xml.GalretiaSTAProtocol.Control();
				ticketRequest.Control.Refreshable = this.refreshable.booleanValue();
			}

			com.obrotro.xml.rt.XmlMessage[] xmlResponse = this.sendAndReceiveXmlMessage(ticketRequest);
			// Only the first element of the received array is read.
			com.obrotro.xml.rt.XmlMessage response = xmlResponse[0];
			if (response is com.obrotro.xml.GalretiaSTAProtocol.ResponseTicket)
			{
				ticketResponse = (com.obrotro.xml.GalretiaSTAProtocol.ResponseTicket) response;
				// A ResponseTicket that carries an ErrorId is treated as an error, not as a
				// ticket.
				if(ticketResponse.ErrorId != null)
				{
					handleResponseError(ticketResponse);
				}
				else
				{
					ticketResponse = (com.obrotro.xml.GalretiaSTAProtocol.ResponseTicket) response;
					this.ticket = ticketResponse.Ticket.ticket;
					this.ticketType = ticketResponse.Ticket.ticketType;
					this.ticketVersion = ticketResponse.TicketVersion;
					this.authorityID = ticketResponse.AuthorityID.i;
					this.authorityType = ticketResponse.AuthorityID.authorityType;
				}
			}
			else if (response is com.obrotro.xml.GalretiaSTAProtocol.ResponseError)
			{
				handleResponseError(response);
			}
			else
			{
				// Any response type other than these two is reported as a syntax error.
				throw new com.obrotro.wing.core.xmlclient.types.WireException("BadCharlotteSyntax");
			}
		}

		public override com.obrotro.xml.rt.XmlMarshall getProtocolMarshaller()
		{
			return new com.obrotro.xml.GalretiaSTAProtocol.GalretiaSTAProtocolMarshaller(new java.lang.Integer(1), new java.lang.Integer(0));
		}
	}
}
