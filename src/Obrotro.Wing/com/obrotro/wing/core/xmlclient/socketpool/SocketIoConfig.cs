/*
 * Holds the pooling settings that SocketFactory's constructor reads: whether to pool at all, the
 * socket count that SocketPool keeps as its per-key minimum, and the read timeout, which the
 * factory casts to int.
 */
using System;
using java.lang;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	///	<summary>
	///	This class specifies the IO limitations and network characteristics.
	///	It controls the connection pooling.  
	///	</summary>
	///
	public class SocketIoConfig
	{

		private bool socketPooling;
		private int numberOfPooledSockets;
		/// <summary>
		/// Applied through setSoTimeout to every socket the factory or pool returns; under Java
		/// socket rules 0 lets reads block indefinitely.
		/// </summary>
		private long socketTimeoutMillis;
		
		public SocketIoConfig(bool socketPooling, int numberOfPooledSockets, long socketTimeoutMillis)
		{
			this.socketPooling = socketPooling;
			this.numberOfPooledSockets = numberOfPooledSockets;
			this.socketTimeoutMillis = socketTimeoutMillis;
		}

		public virtual bool getSocketPooling()
		{
			return socketPooling;
		}

		public virtual int getNumberOfPooledSockets()
		{
			return numberOfPooledSockets;
		}

		public virtual long getSocketTimeoutMillis()
		{
			return socketTimeoutMillis;
		}

		public virtual Object MemberwiseClone()
		{
			Object clone = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} //SocketIoConfig
}
