// Stand-in for the farm's XML service: its listeners on 127.0.0.1 (HTTP, and TLS for https and the
// SSL relay) and the choice of protocol by path and document.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;
using com.obrotro.xml.rt;

namespace StandIn.Farm
{
	public sealed class FarmService
	{
		public readonly Farm Farm;
		private readonly TcpListener listener, tlsListener;
		private readonly X509Certificate2 certificate;
		private readonly NFuseService nfuse;
		private readonly AdminService admin;
		private readonly MachineControlService machineControl;
		private readonly StaService sta;
		private readonly RadeService rade;
		private readonly ConfigService config;

		/// <param name="tlsPort">-1 for no TLS listener</param>
		public FarmService(FarmData data, int port, int tlsPort, X509Certificate2 certificate)
		{
			Farm = new Farm(data);
			nfuse = new NFuseService(Farm);
			admin = new AdminService(Farm);
			machineControl = new MachineControlService(Farm);
			sta = new StaService(Farm);
			rade = new RadeService(Farm);
			config = new ConfigService(Farm);
			listener = new TcpListener(IPAddress.Loopback, port);
			if (tlsPort >= 0)
			{
				tlsListener = new TcpListener(IPAddress.Loopback, tlsPort);
				this.certificate = certificate;
			}
		}

		public int Port { get { return ((IPEndPoint) listener.LocalEndpoint).Port; } }

		public int TlsPort { get { return ((IPEndPoint) tlsListener.LocalEndpoint).Port; } }

		public void Start()
		{
			start(listener, null);
			if (tlsListener != null)
			{
				start(tlsListener, certificate);
			}
		}

		public void Stop()
		{
			listener.Stop();
			if (tlsListener != null)
			{
				tlsListener.Stop();
			}
		}

		private void start(TcpListener l, X509Certificate2 cert)
		{
			l.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient client = l.AcceptTcpClient();
						new Thread(() => new HttpConnection(this, client, cert).Serve()) { IsBackground = true }.Start();
					}
				}
				catch (SocketException)
				{
					// stopped
				}
			}) { IsBackground = true }.Start();
		}

		/// <summary>
		/// The reply document to a request posted to the path, or null if no protocol is served
		/// there. basic: HTTP Basic user and password, or null. Throws AuthenticationRequired.
		/// </summary>
		public byte[] Answer(string path, byte[] body, string[] basic)
		{
			string p = path.Split('?')[0].ToLowerInvariant();
			XmlMarshall[] served;
			if (p.EndsWith("/scripts/wpnbr.dll"))
			{
				served = new XmlMarshall[] { new com.obrotro.xml.NFuseProtocol.NFuseProtocolMarshaller(I(5), I(1)), new com.obrotro.xml.AdminProtocol.AdminProtocolMarshaller(I(1), I(0)) };
			}
			else if (p.EndsWith("/scripts/ctxadmin.dll"))
			{
				served = new XmlMarshall[] { new com.obrotro.xml.AdminProtocol.AdminProtocolMarshaller(I(1), I(0)) };
			}
			else if (p.EndsWith("/scripts/ctxmcp.dll"))
			{
				served = new XmlMarshall[] { new com.obrotro.xml.MachineControlProtocol.MachineControlProtocolMarshaller(I(1), I(0)) };
			}
			else if (p.EndsWith("/scripts/ctxsta.dll"))
			{
				served = new XmlMarshall[] { new com.obrotro.xml.GalretiaSTAProtocol.GalretiaSTAProtocolMarshaller(I(1), I(0)) };
			}
			else if (p.EndsWith("/scripts/radexml.dll"))
			{
				served = new XmlMarshall[] { new com.obrotro.xml.RadeProtocol.RadeProtocolMarshaller(I(1), I(0)) };
			}
			else if (p.EndsWith("/scripts/ctxconfig.dll"))
			{
				served = new XmlMarshall[] { new com.obrotro.xml.ConfigProtocol.ConfigProtocolMarshaller(I(1), I(0)) };
			}
			else
			{
				return null;
			}
			string root = rootElement(body);
			XmlMarshall marshaller = served.FirstOrDefault(m => m.getDocumentName() == root) ?? served[0];
			XmlMessage reply;
			try
			{
				if (marshaller.getDocumentName() != root)
				{
					throw new FarmError(root == null ? "parser-error" : "bad-request");
				}
				XmlMessage request = marshaller.MessageDataReceived((sbyte[]) (Array) body);
				if (request == null)
				{
					throw new FarmError("parser-error");
				}
				lock (Farm)
				{
					reply = answer(marshaller, request, basic);
				}
			}
			catch (FarmError e)
			{
				reply = (XmlMessage) Activator.CreateInstance(marshaller.GetType().Assembly.GetType(marshaller.GetType().Namespace + ".ResponseError"));
				reply.setField("ErrorId", (object) e.ErrorId);
			}
			return Encoding.UTF8.GetBytes(marshaller.MarshallMessageUTF8(reply));
		}

		private XmlMessage answer(XmlMarshall marshaller, XmlMessage request, string[] basic)
		{
			if (marshaller is com.obrotro.xml.NFuseProtocol.NFuseProtocolMarshaller)
			{
				return nfuse.Answer(request, basic);
			}
			if (marshaller is com.obrotro.xml.AdminProtocol.AdminProtocolMarshaller)
			{
				return admin.Answer(request, basic);
			}
			if (marshaller is com.obrotro.xml.MachineControlProtocol.MachineControlProtocolMarshaller)
			{
				return machineControl.Answer(request, basic);
			}
			if (marshaller is com.obrotro.xml.GalretiaSTAProtocol.GalretiaSTAProtocolMarshaller)
			{
				return sta.Answer(request, basic);
			}
			if (marshaller is com.obrotro.xml.ConfigProtocol.ConfigProtocolMarshaller)
			{
				return config.Answer(request);
			}
			return rade.Answer(request, basic);
		}

		private static string rootElement(byte[] body)
		{
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
				using (XmlReader reader = XmlReader.Create(new MemoryStream(body), settings))
				{
					return reader.MoveToContent() == XmlNodeType.Element ? reader.Name : null;
				}
			}
			catch (XmlException)
			{
				return null;
			}
		}

		private static java.lang.Integer I(int value)
		{
			return new java.lang.Integer(value);
		}
	}
}
