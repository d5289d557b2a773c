namespace com.obrotro.radius.impl
{
	using com.obrotro.radius;
	using System.Net.Sockets;

	/// <summary>
	/// Sends requests to the best server and fails over to the next when one does not answer.
	/// After an Access-Challenge the session keeps that server and its State, and the answer goes
	/// back to it with the State attached.
	/// </summary>
	public class SessionImpl : RadiusSession
	{
		private const sbyte ATTR_STATE = 24;
		private const sbyte CODE_ACCESS_CHALLENGE = 11;

		private ClientImpl m_client;
		private Server m_server;
		private sbyte[] m_state;

		public SessionImpl(ClientImpl client)
		{
			this.m_client = client;
			this.m_server = null;
			this.m_state = null;
		}

		/// <exception cref=" java.io.IOException">
		/// </exception>
		public virtual RadiusPacket send(RadiusPacket request)
		{
			PacketImpl packet = (PacketImpl)request;
			if (this.m_state != null)
			{
				packet.setAttribute(ATTR_STATE, this.m_state);
			}
			Server server = (this.m_server != null) ? this.m_server : this.m_client.getBestServer();
			ClientEndpoint endPoint = this.m_client.checkOutEndpoint();
			PacketImpl reply = null;
			try
			{
				while (server != null && reply == null)
				{
					if (endPoint.isExhausted())
					{
						endPoint = this.m_client.replaceEndpoint(endPoint);
					}
					reply = endPoint.sendRequest(packet, server);
					if (reply == null)
					{
						Server next = this.m_client.getNextServerAndMarkDown(server);
						// A State means something only to the server that sent it, so the answer to
						// a challenge is not sent on to another server.
						server = (this.m_state == null) ? next : null;
					}
				}
			}
			catch (SocketException e)
			{
				throw new java.io.IOException(e.Message, e);
			}
			finally
			{
				this.m_client.returnEndpoint(endPoint);
			}
			if (reply != null && reply.getCode() == CODE_ACCESS_CHALLENGE)
			{
				this.m_server = server;
				this.m_state = reply.getAttribute(ATTR_STATE);
			}
			else
			{
				this.m_server = null;
				this.m_state = null;
			}
			return reply;
		}
	}
}
