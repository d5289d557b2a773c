/*
 * Names a socket destination by host and port and serves as the key in the pool's ready and
 * checked-out tables and in the manager's usage records, with SslSocketKey and
 * MultiplexedSslSocketKey also used as keys.
 */
using java.lang;
using System;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	///<summary> 
	/// The SocketKey has the host and the port.
	/// It is used to create sockets from the factory
	///</summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class   SocketKey
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String host;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int port;
		private bool doneHash;
		private int hash;

		public SocketKey(System.String host,int port)
		{			
			this.doneHash = false;
			this.host = host;
			this.port = port;
		}

		public override bool Equals(Object key)
		{           

			// Matching on exact runtime type keeps a plain key from equalling an SslSocketKey with
			// the same host and port.
			if (key == null || !key.GetType().Equals(this.GetType()))           
				return false;
		
						            	
			SocketKey socketKey = (SocketKey)key;
			if (host.Equals(socketKey.host) && port == socketKey.port)
				return true;
			
			return false;
		}


		public override int GetHashCode()
		{
			// Computed once and then cached: the Java string hash of host XORed with port.
			if (! doneHash)
			{
				doneHash = true;
				hash = com.ms.vjsharp.lang.StringImpl.hashCode(host) ^ port;
			}
            return hash;
		}


		public override System.String ToString()
		{			
			return new java.lang.StringBuffer().append("Key(").append(host).append(":").append(port).append(")").ToString();
		}

		public virtual Object MemberwiseClone()
		{
			Object clone = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	} //SocketKey
}
