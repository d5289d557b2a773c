/*
 * Socket subclass that forwards each shown socket operation to an inner Socket held in impl, and
 * can run the opening SOCKS5 method negotiation over it. Constructors that take a proxy and a
 * destination open impl to the proxy and call connect. connect records the destination and then
 * runs beginSocks5Handshake, receiveMethodSelection and sendConnectRequest in that order on impl's
 * streams. Other constructors either open a direct connection or wrap an existing socket without
 * any handshake, leaving connect to be called later. A refused negotiation surfaces as
 * Socks5Exception or Socks5RedirectionException.
 */
using com.ms.vjsharp.cor;

namespace com.obrotro.sdk.security.socks
{
using InetAddress = java.net.InetAddress;
using InputStream = java.io.InputStream;
using IOException = java.io.IOException;
using OutputStream = java.io.OutputStream;
using Socket = java.net.Socket;
using SocketException = java.net.SocketException;
using Socks5Exception = com.obrotro.sdk.security.exceptions.Socks5Exception;
using Socks5RedirectionException = com.obrotro.sdk.security.exceptions.Socks5RedirectionException;
using UnknownHostException = java.net.UnknownHostException;

public partial class Socks5Socket : Socket
{

	[JavaFlags(4)]
	public Socket impl;
	private string destinationHost;
	private int destinationPort;
	private string boundHostName;
	private int boundPort;

	/// <summary>
	/// Leaves impl null, so impl must be assigned before connect or any forwarding method is used.
	/// </summary>
	[JavaFlags(4)]
	public Socks5Socket() : base()
	{
		this.impl = null;
	}

	/// <summary>
	/// Connects directly to host and port without any SOCKS5 negotiation; the next three
	/// constructors do the same.
	/// </summary>
	[JavaThrownExceptions("2;java/net/UnknownHostException;java/io/IOException;")]
	public Socks5Socket(string host, int port) : base()
	{
		this.impl = null;
		this.impl = new Socket(host, port);
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	public Socks5Socket(InetAddress host, int port) : base()
	{
		this.impl = null;
		this.impl = new Socket(host, port);
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	public Socks5Socket(string host, int port, InetAddress localHost, int localPort) : base()
	{
		this.impl = null;
		this.impl = new Socket(host, port, localHost, localPort);
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	public Socks5Socket(InetAddress host, int port, InetAddress localHost, int localPort) : base()
	{
		this.impl = null;
		this.impl = new Socket(host, port, localHost, localPort);
	}

	public override InetAddress getInetAddress()
	{
		return this.impl.getInetAddress();
	}

	public override InetAddress getLocalAddress()
	{
		return this.impl.getLocalAddress();
	}

	public override int getPort()
	{
		return this.impl.getPort();
	}

	public override int getLocalPort()
	{
		return this.impl.getLocalPort();
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	public override InputStream getInputStream()
	{
		return this.impl.getInputStream();
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	public override OutputStream getOutputStream()
	{
		return this.impl.getOutputStream();
	}

	[JavaThrownExceptions("1;java/net/SocketException;")]
	public override void  setTcpNoDelay(bool on)
	{
		this.impl.setTcpNoDelay(on);
	}

	[JavaThrownExceptions("1;java/net/SocketException;")]
	public override bool getTcpNoDelay()
	{
		return this.impl.getTcpNoDelay();
	}

	[JavaThrownExceptions("1;java/net/SocketException;")]
	public override void  setSoLinger(bool on, int val)
	{
		this.impl.setSoLinger(on, val);
	}

	[JavaThrownExceptions("1;java/net/SocketException;")]
	public override int getSoLinger()
	{
		return this.impl.getSoLinger();
	}

	[JavaThrownExceptions("1;java/net/SocketException;")]
	public override void  setSoTimeout(int timeout)
	{
		this.impl.setSoTimeout(timeout);
	}

	[JavaThrownExceptions("1;java/net/SocketException;")]
	public override int getSoTimeout()
	{
		return this.impl.getSoTimeout();
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	public override void  close()
	{
		this.impl.close();
	}

	public override string ToString()
	{
		return this.impl.ToString();
	}

	/// <summary>
	/// Opens impl to the proxy and then negotiates toward the destination; if negotiation fails,
	/// the exception is thrown after impl is already open.
	/// </summary>
	[JavaThrownExceptions("3;java/net/UnknownHostException;java/io/IOException;com/obrotro/sdk/security/exceptions/Socks5Exception;")]
	public Socks5Socket(string proxyHost, int proxyPort, string destinationHost, int destinationPort) : base()
	{
		this.impl = null;
		this.impl = new Socket(proxyHost, proxyPort);
		this.connect(destinationHost, destinationPort);
	}

	[JavaThrownExceptions("2;java/io/IOException;com/obrotro/sdk/security/exceptions/Socks5Exception;")]
	public Socks5Socket(InetAddress proxyHost, int proxyPort, string destinationHost, int destinationPort) : base()
	{
		this.impl = null;
		this.impl = new Socket(proxyHost, proxyPort);
		this.connect(destinationHost, destinationPort);
	}

	/// <summary>
	/// lower must already be connected to the proxy, because connect writes the greeting to its
	/// output stream at once.
	/// </summary>
	[JavaThrownExceptions("2;java/io/IOException;com/obrotro/sdk/security/exceptions/Socks5Exception;")]
	public Socks5Socket(Socket lower, string destinationHost, int destinationPort) : base()
	{
		this.impl = null;
		this.impl = lower;
		this.connect(destinationHost, destinationPort);
	}

	public Socks5Socket(Socket lower) : base()
	{
		this.impl = null;
		this.impl = lower;
	}

	/// <summary>
	/// Only records the destination; unlike connect, it sends nothing.
	/// </summary>
	public virtual void  setDestination(string destinationHost, int destinationPort)
	{
		this.destinationHost = destinationHost;
		this.destinationPort = destinationPort;
	}

	public virtual string getDestinationHost()
	{
		return this.destinationHost;
	}

	public virtual int getDestinationPort()
	{
		return this.destinationPort;
	}

	[JavaThrownExceptions("2;java/io/IOException;com/obrotro/sdk/security/exceptions/Socks5Exception;")]
	public virtual void  connect(string destinationHost, int destinationPort)
	{
		// The destination is stored before negotiation so that an exception raised during the
		// negotiation can report its host and port.
		this.destinationHost = destinationHost;
		this.destinationPort = destinationPort;
		this.beginSocks5Handshake();
	}

	[JavaThrownExceptions("2;java/io/IOException;com/obrotro/sdk/security/exceptions/Socks5Exception;")]
	private void  beginSocks5Handshake()
	{
		// The greeting bytes are version 5, a count of 2 methods, then two method bytes that are
		// both 0 (no authentication).
		sbyte[] numArray;
		sbyte[] numArray1 = new sbyte[4];
		numArray1[0] = (sbyte) 5;
		numArray1[1] = (sbyte) 2;
		numArray1[2] = (sbyte) 0;
		numArray1[3] = (sbyte) 0;
		numArray = numArray1;
		this.impl.getOutputStream().write(numArray);
		// Flushing pushes the greeting out before the blocking read for the proxy's reply.
		this.impl.getOutputStream().flush();
		this.receiveMethodSelection();
	}

	[JavaThrownExceptions("2;java/io/IOException;com/obrotro/sdk/security/exceptions/Socks5Exception;")]
	private void  receiveMethodSelection()
	{
		sbyte[] numArray1 = new sbyte[2];
		// The reply is read as two bytes, version and chosen method. End of stream is reported as
		// a RULESET_PROHIBITS redirection exception carrying the destination.
		if (this.impl.getInputStream().read(numArray1) == -1)
		{
			throw new Socks5RedirectionException(this.getDestinationHost(), this.getDestinationPort(), Socks5Exception.RULESET_PROHIBITS);
		}
		// Any version other than 5 or any method other than 0 fails, so a reply of {5, 0xFF}
		// raises PROXY_UNABLE_TO_COMPLY (10).
		if (numArray1[0] != 5 || numArray1[1] != 0)
		{
			throw new Socks5Exception(Socks5Exception.PROXY_UNABLE_TO_COMPLY);
		}
		// Only an accepted greeting moves on to the connect request.
		this.sendConnectRequest();
	}
}
}
