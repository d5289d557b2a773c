/*
 * Parses one "server" or "server:port" entry into a host and an optional port, with -1 meaning no
 * port was given. The factory builds a list of these from the semicolon-separated XML service host
 * list.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.install.cli
{
	public partial class ServerAndPort : System.Object
	{
		
		private System.String server;
		private int port;
		
		public const int PORT_UNSPECIFIED = - 1;
		
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		public ServerAndPort(System.String str)
		{
			port = PORT_UNSPECIFIED;
			
			
			// StringTokenizer skips empty tokens, so an empty string yields no token and is
			// rejected. "web1:8080" yields server "web1" and port text "8080", while "a:1:2" fails
			// on its third token.
			java.util.StringTokenizer strTok = new java.util.StringTokenizer(str, ":");
			if (!strTok.hasMoreTokens())
			{
				throw new SiteLibException(SiteLibException.INVALID_SERVER_AND_PORT, str);
			}
			server = strTok.nextToken();
			
			if (strTok.hasMoreTokens())
			{
				port = validatePort(strTok.nextToken());
				if (strTok.hasMoreTokens())
				{
					throw new SiteLibException(SiteLibException.INVALID_SERVER_AND_PORT, str);
				}
			}
		}
		
		public virtual System.String getServer()
		{
			return server;
		}
		
		public virtual bool hasPort()
		{
			return port != PORT_UNSPECIFIED;
		}
		
		public virtual int getPort()
		{
			return port;
		}

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new public virtual System.Object MemberwiseClone()
		{
			
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public virtual void  setPort(int port)
		{
			this.port = port;
		}
		
		/// <summary>
		/// Used in error messages: "web1" when there is no port, "web1:8080" when there is one.
		/// </summary>
		public  override System.String ToString()
		{
			return (!hasPort())?server:new System.Text.StringBuilder().Append(server).Append(":").Append(port).ToString();
		}
	}
}
