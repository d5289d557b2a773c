/*
 * Sends one encoded RADIUS request over its own UDP socket and waits for a matching reply. It
 * resends with a growing timeout until a reply validates or the retry count runs out. Each
 * endpoint hands out the packet identifiers 0 through 255 in order, one per request, and refuses
 * further requests once all 256 are used, so callers check isExhausted and replace it. close
 * releases the socket and sets it to null, so the endpoint cannot send afterwards.
 */
using System;
using System.Linq;

namespace com.obrotro.radius.impl
{
    using com.obrotro.radius;
    using System;
    using System.Net;
    using System.Net.Sockets;

    public class ClientEndpoint
    {
        /// <summary>
        /// Next identifier to hand out; it counts up from 0, and reaching 256 marks the endpoint as
        /// used up.
        /// </summary>
        private int m_nextIdentifier;
        private Socket m_socket;
        /// <summary>
        /// First receive timeout in milliseconds. m_retryMult scales it after each attempt, and
        /// m_retryMax is the number of resends after the first send.
        /// </summary>
        private long m_retryDelay;
        private float m_retryMult;
        private int m_retryMax;
        private const int MAX_REQUESTS = 256;
        
        public ClientEndpoint(long retryDelay, float retryMult, int maxRetries)
        {
            m_nextIdentifier = 0;
            m_socket = null;
            m_retryDelay = 0L;
            m_retryMult = 0f;
            m_retryMax = 0;

            m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            m_retryDelay = retryDelay;
            m_retryMult = retryMult;
            m_retryMax = maxRetries;
        }

        public virtual void close()
        {
            if (m_socket != null)
                m_socket.Close();

            m_socket = null;
        }

        public virtual bool isExhausted()
        {
            return m_nextIdentifier >= MAX_REQUESTS;
        }

        /// <summary>
        /// Stamps the request with the next identifier and the server's secret, then returns the
        /// validated reply, or null when no attempt produced a valid reply.
        /// </summary>
        public virtual PacketImpl sendRequest(PacketImpl request, Server dest)
        {
            int identifier = this.nextIdentifier();
            if (identifier == -1)
                throw new InvalidOperationException("Endpoint exhausted");

            sbyte[] array = request.getWireData((sbyte)identifier, dest.getSecret());

            PacketImpl result = this.sendRequestAndReceiveResponse(array, dest);
            
            return result;
        }

        private PacketImpl sendRequestAndReceiveResponse(sbyte[] requestData, Server dest)
        {
            IPEndPoint remoteEndPoint = new IPEndPoint(dest.getAddress(), dest.getPort());
            byte[] requestBytes = (byte[])(Array)requestData;

            // One byte beyond the 4096-byte packet maximum, so a reply that fills the buffer
            // reports a received count that validateResponseData rejects.
            byte[] responseBytes = new byte[4097];
            int m_timeout = (int)m_retryDelay;
            int tries = 0;

            PacketImpl result = null;
            // With m_retryMax of 5 the request goes out at most six times. With the default
            // settings the waits are roughly 2000, 2800, 3920 ms, and so on.
            while (tries <= m_retryMax && result == null)
            {
                this.m_socket.SendTo(requestBytes, requestBytes.Length, SocketFlags.None, remoteEndPoint);
                bool timeoutException = false;
                int received = 0;
                try 
                {
                    // A ReceiveTimeout of 0 means wait forever, so a zero delay is turned into 1
                    // ms.
                    this.m_socket.ReceiveTimeout = (m_timeout != 0) ? m_timeout : 1;
                    received = this.m_socket.Receive(responseBytes);
                }
                // Mono on Linux reports the expired receive timeout as WouldBlock (EAGAIN).
                catch (SocketException exception) when (exception.SocketErrorCode == SocketError.TimedOut || exception.SocketErrorCode == SocketError.WouldBlock)
                {
                    timeoutException = true;
                }
                sbyte[] responseData = (sbyte[])(Array)responseBytes;
                // A timeout leaves stale bytes in the buffer, so it skips validation. A reply that
                // fails validation (wrong identifier, bad authenticator or malformed attributes)
                // is treated like a timeout: the try is counted and the request is sent again.
                if (!timeoutException && PacketImpl.validateResponseData(responseData, received, requestData, dest.getSecret()))
                {
                    result = new PacketImpl(responseData);
                }
                tries++;
                // The product is capped at int.MaxValue before the cast, so a large multiplier
                // cannot overflow the timeout.
                m_timeout = (int)Math.Min((double)m_timeout * m_retryMult, int.MaxValue);
            }
            return result;
        }

        /// <summary>
        /// Returns 0 through 255 in order, then -1 on every later call.
        /// </summary>
        private int nextIdentifier()
        {
            if (this.m_nextIdentifier >= 256)
            {
                return -1;
            }
            int result;
            this.m_nextIdentifier = (result = this.m_nextIdentifier) + 1;
            return result;
        }
    }
}
