using System;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	/// <summary>
	/// Used in lookup and creation of pooled (secure) sockets and their layering on physical sockets.
	/// </summary>
    public class MultiplexedSslSocketKey : SocketKey
    {
		internal String proxy;
		internal int proxyPort;
        internal com.obrotro.sdk.security.ssl.ConnectionModel model;
        
        private bool doneHash;
		private int hash;

        internal MultiplexedSslSocketKey(String proxy, int proxyPort, String host, int port, com.obrotro.sdk.security.ssl.ConnectionModel model):base(host, port)
        {
            doneHash = false;
            this.proxy = proxy;
            this.proxyPort = proxyPort;
            this.model = model;
        }
       
        /// <summary>
		/// Tests two socket keys for equality
		/// </summary>
		/// <param name="key">Reference to the key to compare against</param>
		/// <returns>True if both sockets have the same configuration information</returns>
		public override bool  Equals(Object key)
		{
			if (key is MultiplexedSslSocketKey)
			{
                MultiplexedSslSocketKey socketKey = (MultiplexedSslSocketKey)key;
				
			    // Two keys are equal only when host, port, proxy, proxy port and model all match;
			    // a key of any other type never matches.
			    if (com.ms.vjsharp.lang.StringImpl.equals(host, socketKey.host) && port == socketKey.port
				    && com.ms.vjsharp.lang.StringImpl.equals(proxy, socketKey.proxy) && proxyPort == socketKey.proxyPort
				    && model.Equals(socketKey.model))
				    return true;
			}
			
			return false;
		}

		/// <summary>
		/// Computes the hash for this key
		/// </summary>
		/// <returns>Hash value for this key</returns>
		public override int GetHashCode()
		{
			// The hash is computed once and cached, so the fields it uses must not change after
			// the key is first hashed.
			if (doneHash == false)
			{
				doneHash = true;
				// The model is left out of the hash; keys that differ only by model collide but
				// stay unequal through Equals.
				hash = com.ms.vjsharp.lang.StringImpl.hashCode(host) ^ port ^ com.ms.vjsharp.lang.StringImpl.hashCode(proxy) ^ proxyPort;
			}
			
			return hash;
		}

		public override String ToString()
		{
            return new java.lang.StringBuffer().append("Key(").append(host).append(":")
                                               .append(port).append(" via ")
                                               .append(proxy).append(":")
                                               .append(proxyPort).append(", model=")
                                               .append(model).append(")").ToString();
		}
	}
}
