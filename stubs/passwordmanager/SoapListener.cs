// Stand-in plumbing for the SOAP web services (password manager, gateway authentication service):
// an HTTP listener on 127.0.0.1 that takes document/literal SOAP 1.1 requests and sends replies
// and faults as ASP.NET web services do. Shared by stubs/passwordmanager and stubs/gatewayauth.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace StandIn.Soap
{
	/// <summary>A fault to send: code Client (a bad request) or Server, and the fault string.</summary>
	internal sealed class SoapFault : Exception
	{
		public readonly string Code;

		public SoapFault(string code, string text) : base(text)
		{
			Code = code;
		}
	}

	/// <summary>
	/// The answer to one request: (path, operation, arguments by element name; a missing element is
	/// null) to the result element, or null for an operation without a result. Throws SoapFault.
	/// </summary>
	internal delegate XElement SoapOperation(string path, string operation, Dictionary<string, string> args);

	internal sealed class SoapListener
	{
		private static readonly XNamespace SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
		private readonly HttpListener listener = new HttpListener();
		private readonly XNamespace ns;
		private readonly string actionPrefix;
		private readonly SoapOperation answer;
		public readonly int Port;

		/// <param name="port">0 for a free port</param>
		/// <param name="ns">the namespace of the request elements</param>
		/// <param name="actionPrefix">SOAPAction is this followed by the operation</param>
		public SoapListener(int port, XNamespace ns, string actionPrefix, SoapOperation answer)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint) probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			this.ns = ns;
			this.actionPrefix = actionPrefix;
			this.answer = answer;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						ThreadPool.QueueUserWorkItem(_ => handle(context));
					}
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					// stopped
				}
			}) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void handle(HttpListenerContext context)
		{
			XElement body;
			try
			{
				if (context.Request.HttpMethod != "POST")
				{
					throw new SoapFault("Client", "Only SOAP requests are answered here");
				}
				XDocument document;
				try
				{
					document = XDocument.Load(context.Request.InputStream);
				}
				catch (XmlException e)
				{
					throw new SoapFault("Client", "The request is not XML: " + e.Message);
				}
				XElement soapBody = document.Root.Name == SOAP + "Envelope" ? document.Root.Element(SOAP + "Body") : null;
				XElement request = soapBody == null ? null : soapBody.Elements().FirstOrDefault();
				if (request == null || request.Name.Namespace != ns)
				{
					throw new SoapFault("Client", "Not a SOAP request of " + ns.NamespaceName);
				}
				string operation = request.Name.LocalName;
				string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
				if (action != actionPrefix + operation)
				{
					throw new SoapFault("Client", "Server did not recognize the value of HTTP Header SOAPAction: " + action + ".");
				}
				Dictionary<string, string> args = new Dictionary<string, string>();
				foreach (XElement arg in request.Elements())
				{
					args[arg.Name.LocalName] = arg.Value;
				}
				XElement result = answer(context.Request.Url.AbsolutePath, operation, args);
				body = new XElement(ns + (operation + "Response"), result);
				context.Response.StatusCode = 200;
			}
			catch (Exception e)
			{
				SoapFault f = e as SoapFault ?? new SoapFault("Server", "Server was unable to process request. ---> " + e.GetType().FullName + ": " + e.Message);
				body = new XElement(SOAP + "Fault",
					new XElement("faultcode", "soap:" + f.Code),
					new XElement("faultstring", f.Message),
					new XElement("detail"));
				context.Response.StatusCode = 500;
			}
			XDocument reply = new XDocument(new XDeclaration("1.0", "utf-8", null),
				new XElement(SOAP + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SOAP.NamespaceName),
					new XElement(SOAP + "Body", body)));
			byte[] bytes;
			using (MemoryStream buffer = new MemoryStream())
			{
				using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
				{
					reply.Save(writer);
				}
				bytes = buffer.ToArray();
			}
			try
			{
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception e) when (e is IOException || e is HttpListenerException || e is ObjectDisposedException)
			{
				// the client went away
			}
		}
	}
}
