using System;

using com.obrotro.xml.rt;
using com.obrotro.xml.ConfigProtocol;

using com.obrotro.wing.core.xmlclient.types;

namespace com.obrotro.wing.core.xmlclient.transactions.config
{
	/// <summary>
	/// Fetches the configuration the Configuration Service keeps for a component instance: asks
	/// for the ids of its configuration chunks, then for those chunks.
	/// </summary>
	public class ConfigurationTransaction : ConfigProtocolTransaction
	{
		private String componentInstanceId;
		private String componentVersion;
		/// <summary>
		/// The chunks received, chunk id to content; chunks the service could not supply are left
		/// out.
		/// </summary>
		private java.util.Map configuration;

		public ConfigurationTransaction(IOConfig ioConfig, String transport, String obrotroServer, int obrotroServerPort, String relayServer, int relayServerPort) :
			base(ioConfig, transport, obrotroServer, obrotroServerPort, relayServer, relayServerPort)
		{
		}

		public virtual void setComponentInstanceId(String componentInstanceId)
		{
			this.componentInstanceId = componentInstanceId;
		}

		public virtual void setComponentVersion(String componentVersion)
		{
			this.componentVersion = componentVersion;
		}

		public virtual java.util.Map getConfiguration()
		{
			return configuration;
		}

		/// <exception cref="com.obrotro.wing.core.xmlclient.types.TransactionStatusException">
		/// Thrown with NotRegistered if the service keeps nothing for the component, or with the
		/// service's error.
		/// </exception>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.WireException">
		/// Thrown if a network error is detected or a reply is not of this protocol.
		/// </exception>
		public override void TransactImpl()
		{
			RequestChunkIds idsRequest = new RequestChunkIds();
			idsRequest.ComponentInstanceId = componentInstanceId;
			idsRequest.ComponentVersion = componentVersion;
			XmlMessage message = this.sendAndReceiveXmlMessage(idsRequest)[0];
			if (!(message is ResponseChunkIds))
			{
				handleOtherResponse(message);
			}
			ResponseChunkIds ids = (ResponseChunkIds) message;
			checkResponse(message, ids.NotRegistered, ids.ErrorId);

			RequestConfiguration request = new RequestConfiguration();
			request.ComponentInstanceId = componentInstanceId;
			request.ComponentVersion = componentVersion;
			request.ConfigurationChunkId = ids.ConfigurationChunkId;
			message = this.sendAndReceiveXmlMessage(request)[0];
			if (!(message is ResponseConfiguration))
			{
				handleOtherResponse(message);
			}
			ResponseConfiguration response = (ResponseConfiguration) message;
			checkResponse(message, response.NotRegistered, response.ErrorId);

			configuration = new java.util.HashMap();
			ConfigurationChunk[] chunks = (response.ConfigurationChunk == null) ? new ConfigurationChunk[0] : response.ConfigurationChunk;
			for (int i = 0; i < chunks.Length; i++)
			{
				configuration.put(chunks[i].id, chunks[i].content);
			}
		}

		private void checkResponse(XmlMessage message, String notRegistered, String errorId)
		{
			if (notRegistered != null)
			{
				throw new TransactionStatusException(TransactionStatusException.ErrorId_NotRegistered);
			}
			if (errorId != null)
			{
				handleResponseError(message);
			}
		}

		private void handleOtherResponse(XmlMessage message)
		{
			if (message is ResponseError)
			{
				handleResponseError(message);
			}
			// Any other message type means the reply does not match this protocol.
			throw new WireException("BadCharlotteSyntax");
		}
	}
}
