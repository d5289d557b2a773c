using com.obrotro.wing.core.xmlclient.socketpool;

namespace com.obrotro.wing.core.xmlclient
{
    /// <summary>
    /// IOConfig configures the IO parameters of the client
    /// </summary>
    public class IOConfig
    {
        private SocketFactory socketFactory;
        private long networkTimeoutMillis;
        private int networkRetries;
        private StaticEnvironmentAdaptor env;

        /// <summary>
        /// The socket factory is built here from the same timeout, so socket reads and the
        /// transaction timeout share one value.
        /// </summary>
        public IOConfig(long networkTimeoutMillis, int networkRetries, bool socketPooling, int numPooledSockets, StaticEnvironmentAdaptor env)
        {
            this.networkTimeoutMillis = networkTimeoutMillis;
            this.networkRetries = networkRetries;
            this.env = env;

            SocketIoConfig socketIoConfig = new SocketIoConfig(socketPooling, numPooledSockets, networkTimeoutMillis);
            socketFactory = new SocketFactory(socketIoConfig, env);
        }

        /// <summary>
        /// Gets the number of retries to complete a transaction
        /// </summary>
        /// <returns>The number of retries to complete a transaction</returns>
        public virtual int getNetworkRetries()
        {
            // Every getter fails once dispose has run, so a disposed configuration cannot hand out
            // settings or a released factory.
            alive();
            return networkRetries;
        }

        /// <summary>
        /// Gets amount of time to wait for a response
        /// </summary>
        /// <returns>Amount of time to wait for a response in milliseconds</returns>
        public virtual long getNetworkTimeoutMillis()
        {
            alive();
            return networkTimeoutMillis;
        }

        /// <summary>
        /// Gets socket factory instance
        /// </summary>
        /// <returns>Socket factory instance needed to create new (or pooled) sockets</returns>
        public virtual SocketFactory getSocketFactory()
        {
            alive();
            return socketFactory;
        }

        // access from XmlNetwork
        /// <summary>
        /// Gets StaticEnvironmentAdaptor instance
        /// </summary>
        /// <returns>StaticEnvironmentAdaptor instance</returns>
        public virtual StaticEnvironmentAdaptor getStaticEnvironmentAdaptor()
        {
            alive();
            return env;
        }

        /// <summary>
        /// Releases the underlying socket factory (and thus its pool)
        /// </summary>
        public virtual void dispose()
        {
            // Disposal can be called more than once; only the first call releases the factory.
            if (socketFactory != null)
            {
                socketFactory.dispose();
                socketFactory = null;
            }
        }

        private bool isAlive()
        {
            // A null factory is the only marker of disposal.
            bool b = (socketFactory != null);

            return b;
        }

        private void alive()
        {
            if (isAlive() == false)
            {
                throw new java.lang.IllegalStateException("IOConfig used after disposal");
            }
        }
    }
}
