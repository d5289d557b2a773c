namespace com.obrotro.sdk.security.socks
{
using Socks5Exception = com.obrotro.sdk.security.exceptions.Socks5Exception;
using Socks5RedirectionException = com.obrotro.sdk.security.exceptions.Socks5RedirectionException;

public partial class Socks5Socket
{
	/// <summary>
	/// RFC 1928 CONNECT to the destination by name (address type 3), then the reply: a reply code
	/// other than 0 is thrown as that code (1 to 8); 2, refused by the proxy's rules, as a
	/// redirection exception that names the destination. The bound address and port are kept.
	/// </summary>
	private void  sendConnectRequest()
	{
		sbyte[] host = (sbyte[]) (System.Array) System.Text.Encoding.UTF8.GetBytes(this.destinationHost);
		if (host.Length > 255)
		{
			throw new Socks5Exception(Socks5Exception.UNSUPPORTED_ADDRESS_TYPE);
		}
		sbyte[] request = new sbyte[7 + host.Length];
		request[0] = (sbyte) 5;
		request[1] = (sbyte) 1;
		request[2] = (sbyte) 0;
		request[3] = (sbyte) 3;
		request[4] = unchecked((sbyte) host.Length);
		System.Buffer.BlockCopy(host, 0, request, 5, host.Length);
		request[5 + host.Length] = unchecked((sbyte) (this.destinationPort >> 8));
		request[6 + host.Length] = unchecked((sbyte) this.destinationPort);
		this.impl.getOutputStream().write(request);
		this.impl.getOutputStream().flush();

		sbyte[] reply = this.readFully(4);
		if (reply[0] != 5)
		{
			throw new Socks5Exception(Socks5Exception.PROXY_UNABLE_TO_COMPLY);
		}
		if (reply[1] == Socks5Exception.RULESET_PROHIBITS)
		{
			throw new Socks5RedirectionException(this.getDestinationHost(), this.getDestinationPort(), Socks5Exception.RULESET_PROHIBITS);
		}
		if (reply[1] != 0)
		{
			throw new Socks5Exception((reply[1] >= 1 && reply[1] <= 8) ? reply[1] : Socks5Exception.UNKNOWN_ERROR);
		}
		switch (reply[3])
		{
			case 1:
				this.boundHostName = new System.Net.IPAddress((byte[]) (System.Array) this.readFully(4)).ToString();
				break;
			case 3:
				this.boundHostName = System.Text.Encoding.UTF8.GetString((byte[]) (System.Array) this.readFully(this.readFully(1)[0] & 255));
				break;
			case 4:
				this.boundHostName = new System.Net.IPAddress((byte[]) (System.Array) this.readFully(16)).ToString();
				break;
			default:
				throw new Socks5Exception(Socks5Exception.UNSUPPORTED_ADDRESS_TYPE);
		}
		sbyte[] port = this.readFully(2);
		this.boundPort = ((port[0] & 255) << 8) | (port[1] & 255);
	}

	/// <summary>
	/// Reads exactly count bytes from the proxy; the end of the stream first is PREMATURE_EOF.
	/// </summary>
	private sbyte[] readFully(int count)
	{
		sbyte[] data = new sbyte[count];
		int done = 0;
		while (done < count)
		{
			int n = this.impl.getInputStream().read(data, done, count - done);
			if (n == -1)
			{
				throw new Socks5Exception(Socks5Exception.PREMATURE_EOF);
			}
			done += n;
		}
		return data;
	}
}
}
