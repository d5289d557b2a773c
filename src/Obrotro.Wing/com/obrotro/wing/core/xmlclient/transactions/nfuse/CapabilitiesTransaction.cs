/*
 * Sends an empty capabilities request with the stored access token and, when the first reply
 * message is a ResponseCapabilities, collects the content of each capability ID into a list. An
 * error reply goes to handleResponseError, and any other message type throws WireException.
 * getCapabilities only reads that list, so it gives null until TransactImpl has filled it.
 */
using com.obrotro.authentication.tokens;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;
using com.obrotro.wing.core;

using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.transactions.nfuse;
namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	public class CapabilitiesTransaction : NFuseProtocolTransaction
	{
		private java.util.List capabilityList = null;
		/// <summary>
		/// Handed unchanged to sendAndReceiveXmlMessage; nothing in this class checks it for null.
		/// </summary>
		private AccessToken accessToken = null;

        /// <exception cref="WireException"/>
        public CapabilitiesTransaction(IOConfig ioConfig, MPSService mpsService, AccessToken accessToken) : base(ioConfig, mpsService)
		{
			this.accessToken = accessToken;
		}

        /// <exception cref="TransactionStatusException"/>
        /// <exception cref="WireException"/>
        public override void TransactImpl()
		{
			com.obrotro.xml.NFuseProtocol.RequestCapabilities request = new com.obrotro.xml.NFuseProtocol.RequestCapabilities();
			com.obrotro.xml.rt.XmlMessage[] xmlResponseArray = sendAndReceiveXmlMessage(request, accessToken);
			
			// Only the first message of the response is checked, and any others are ignored.
			com.obrotro.xml.rt.XmlMessage xmlResponse = xmlResponseArray[0];
			if (!(xmlResponse is com.obrotro.xml.NFuseProtocol.ResponseCapabilities))
			{
				if (xmlResponse is com.obrotro.xml.NFuseProtocol.ResponseError)
				{
					// If handleResponseError returns without throwing, capabilityList stays null.
					handleResponseError(xmlResponse);
				}
				else
				{
					throw new WireException("BadCharlotteSyntax");
				}
			}
			else
			{
				com.obrotro.xml.NFuseProtocol.ResponseCapabilities responseMessage = xmlResponse as com.obrotro.xml.NFuseProtocol.ResponseCapabilities;
				// When the response carries no capability IDs, getCapabilities returns null, not
				// an empty list.
				if (responseMessage.CapabilityId != null)
				{
					int n = responseMessage.CapabilityId.Length;
					// The size is only a starting capacity; null entries are skipped below, so
					// three IDs with one null give a two-item list.
					capabilityList = new java.util.ArrayList(n);
					for (int i = 0; i < n; i++)
					{
						com.obrotro.xml.NFuseProtocol.CapabilityId capabilityId = responseMessage.CapabilityId[i];
						if (capabilityId != null)
						{
							// Only each ID's content value is stored, not the CapabilityId object
							// itself.
							capabilityList.add(capabilityId.content);
						}
					}
				}
			}
		}

		public virtual java.util.List getCapabilities()
		{
			return capabilityList;
		}
	}
}
