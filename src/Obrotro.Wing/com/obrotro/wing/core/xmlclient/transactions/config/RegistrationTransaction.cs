using System;

using com.obrotro.xml.rt;
using com.obrotro.xml.ConfigProtocol;

using com.obrotro.wing.core.xmlclient.transactions;
using com.obrotro.wing.core.xmlclient.types;

namespace com.obrotro.wing.core.xmlclient.transactions.config
{
	/// <summary>
	/// Wing Config Registration Transaction implementation.
	/// </summary>
	/// <remarks>
	/// 	<para>
	/// This class is an extension of the <see cref="com.obrotro.wing.core.xmlclient.transactions.config.ConfigProtocolTransaction"/> class. 
	/// It implements the transaction protocol for the Wing Config Registration Transaction, and all of the expected methods.
	/// </para>
	/// </remarks>
	public class RegistrationTransaction : ConfigProtocolTransaction
	{
		/// <summary>
		/// Required before TransactImpl runs; a null value here makes the transaction throw
		/// IllegalArgumentException before anything is sent.
		/// </summary>
		private String componentInstanceId;
		private String componentVersion;
		/// <summary>
		/// Optional; when null, the request carries no component registration info at all. Keys and
		/// values are cast to String, and neither may be null.
		/// </summary>
		private java.util.Map componentRegInfo;

		/// <summary>
		/// Initializes a new RegistrationTransaction to be used to perform a Wing Config registration.
		/// </summary>
		/// <param name="ioConfig">
		/// The IOConfig object that describes the conditions under which the transaction is to operate.
		/// </param>
		/// <param name="transport">
		/// The mode of transport to use for the transaction.
		/// </param>
		/// <param name="obrotroServer">
		/// The server to use for the transaction.
		/// </param>
		/// <param name="obrotroServerPort">
		/// The port of the server to use for the transaction.
		/// </param>
		/// <param name="relayServer">
		/// The relay server to use for the transaction.
		/// </param>
		/// <param name="relayServerPort">
		/// The port of the relay server to use for the transaction.
		/// </param>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.WireException">
		/// Thrown if a network error is detected during the transaction.
		/// </exception>
		public RegistrationTransaction(IOConfig ioConfig, String transport, String obrotroServer, int obrotroServerPort, String relayServer, int relayServerPort) : 
			base(ioConfig, transport, obrotroServer, obrotroServerPort, relayServer,  relayServerPort)
		{
			componentInstanceId = null;
			componentVersion = null;
			componentRegInfo = null;
		}

		public virtual void setComponentInstanceId(String componentInstanceId)
		{
			this.componentInstanceId = componentInstanceId;
		}

		public virtual void setComponentVersion(String componentVersion)
		{
			this.componentVersion = componentVersion;
		}

		public virtual void setComponentRegInfo(java.util.Map componentRegInfo)
		{
			this.componentRegInfo = componentRegInfo;
		}

		/// <summary>
		/// Carries out the Wing Config registration transaction implementation.
		/// </summary>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.TransactionStatusException">
		/// Thrown if the server cannot complete the requested transaction.
		/// </exception>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.WireException">
		/// Thrown if a network error is detected during the transaction.
		/// </exception>
		public override void TransactImpl()
		{
			/* new request object. */
			RequestRegistration request = new RequestRegistration();

			/* meat of request */
			if (componentInstanceId == null) 
			{
				// Checked before any network work, so a missing setter call fails fast without a
				// round trip to the server.
				throw new java.lang.IllegalArgumentException("componentInstanceId not set");
			}

			if (componentVersion == null)
			{
				throw new java.lang.IllegalArgumentException("componentVersion not set");
			}

			request.ComponentInstanceId = componentInstanceId;
			request.ComponentVersion = componentVersion; 

			/* component registration info */
			if (componentRegInfo != null) 
			{
				// The array is sized from size() and filled from a single key iterator, so the map
				// must not change while this loop runs.
				int size = componentRegInfo.size();
				ComponentRegInfo[] compregInfo = new ComponentRegInfo[size];
				java.util.Iterator iter = componentRegInfo.keySet().iterator();
				for (int i=0; i<size; i++) 
				{
					compregInfo[i] = new ComponentRegInfo();
					// Non-String keys fail here with a cast exception. A map with 3 entries yields
					// 3 ComponentRegInfo elements, in the map's own iteration order.
					String key = (String)iter.next();
					if (key == null) 
					{
						throw new java.lang.IllegalArgumentException("keys cannot be null");
					}
					compregInfo[i].key = key;
					// A null value is rejected, whether the key is missing or is mapped to null.
					String value = (String)componentRegInfo.get(key);
					if (value == null) 
					{
						throw new java.lang.IllegalArgumentException("values cannot be null");
					}
					compregInfo[i].content = value; 
				}
				request.ComponentRegInfo = compregInfo; 
			}

			/* attempt the send and receive */
			XmlMessage[] response = this.sendAndReceiveXmlMessage(request);
			// Only the first message of the response is examined; any further messages are
			// ignored.
			XmlMessage message = response[0];

			/* Now that we have the packets we're using, check the type of packet we  */
			/* received back.'                                                        */
			if (message is ResponseRegistration) 
			{
				ResponseRegistration registration = (ResponseRegistration)message;

				// A registration response can still carry an error, so a non-null ErrorId is
				// routed through the same error path as a ResponseError.
				if (registration.ErrorId != null) 
				{
					handleResponseError(message);
				}
			} 
			else if (message is ResponseError) 
			{
				handleResponseError(message);
			}
			else 
			{
				// Any other message type means the reply does not match this protocol, and it is
				// reported as a wire failure.
				throw new WireException("BadCharlotteSyntax");
			}
			return;
		}
	}
}     
