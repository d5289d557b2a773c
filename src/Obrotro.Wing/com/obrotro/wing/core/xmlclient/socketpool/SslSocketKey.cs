using System;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	/// <summary>
	/// Used in lookup and creation of pooled SSL sockets made directly to a host.
	/// </summary>
	public class SslSocketKey : SocketKey
	{
		internal com.obrotro.sdk.security.ssl.ConnectionModel model;

		internal SslSocketKey(String host, int port, com.obrotro.sdk.security.ssl.ConnectionModel model) : base(host, port)
		{
			this.model = model;
		}

		/// <summary>
		/// Equal when host, port and model match; a key of any other type never matches.
		/// </summary>
		public override bool Equals(Object key)
		{
			return base.Equals(key) && model.Equals(((SslSocketKey) key).model);
		}

		/// <summary>
		/// The model is left out of the hash, as for the other keys.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override String ToString()
		{
			return new java.lang.StringBuffer().append("Key(").append(host).append(":").append(port).append(", model=").append(model).append(")").ToString();
		}
	}
}
