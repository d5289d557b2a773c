// Stand-in for the gateway's authentication service (SOAP namespace
// http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0: GetAccessInformation and
// Logout) on 127.0.0.1, over a data file of the gateway's sessions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using StandIn.Soap;

namespace StandIn.GatewayAuth
{
	/// <summary>
	/// Data file: &lt;gateway&gt; with &lt;session id= user= domain= clientAddress= clientName=
	/// farmName= farmId= accessMode=&gt; elements holding &lt;condition&gt;name&lt;/condition&gt;
	/// (the smart access conditions the session meets). A session answers only for its own user
	/// and domain (compared without case); Logout ends it. Status codes: 0 success, 1 no such
	/// session, 2 the session is another user's.
	/// </summary>
	public sealed class GatewayAuthService
	{
		public const string NS = "http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0";
		private static readonly XNamespace ns = NS;
		private readonly Dictionary<string, XElement> sessions;
		private readonly SoapListener listener;

		public GatewayAuthService(string dataFile, int port)
		{
			sessions = XDocument.Load(dataFile).Root.Elements("session").ToDictionary(s => (string) s.Attribute("id"));
			// The proxy's SOAP actions are the namespace, "/" and the operation.
			listener = new SoapListener(port, NS, NS + "/", answer);
		}

		public int Port { get { return listener.Port; } }

		public void Start() { listener.Start(); }

		public void Stop() { listener.Stop(); }

		private XElement answer(string path, string operation, Dictionary<string, string> args)
		{
			string sessionId, user, domain;
			args.TryGetValue("sessionId", out sessionId);
			args.TryGetValue("username", out user);
			args.TryGetValue("domain", out domain);
			lock (sessions)
			{
				XElement session;
				int status = 0;
				string statusString = "Success";
				if (sessionId == null || !sessions.TryGetValue(sessionId, out session))
				{
					session = null;
					status = 1;
					statusString = "No such session";
				}
				else if (!string.Equals((string) session.Attribute("user"), user, StringComparison.OrdinalIgnoreCase)
					|| !string.Equals((string) session.Attribute("domain") ?? "", domain ?? "", StringComparison.OrdinalIgnoreCase))
				{
					status = 2;
					statusString = "The session belongs to another user";
				}
				XElement result = new XElement(ns + (operation + "Result"),
					new XElement(ns + "StatusCode", status),
					new XElement(ns + "StatusString", statusString));
				if (operation == "Logout")
				{
					if (status == 0)
					{
						sessions.Remove(sessionId);
					}
				}
				else if (operation == "GetAccessInformation")
				{
					if (status == 0)
					{
						result.Add(field(session, "clientAddress", "ClientAddress"), field(session, "farmName", "FarmName"),
							field(session, "farmId", "FarmId"), field(session, "accessMode", "MpsAccessMode"),
							field(session, "clientName", "MpsClientName"),
							new XElement(ns + "SmartAccessConditions", session.Elements("condition").Select(c => new XElement(ns + "string", c.Value))));
					}
				}
				else
				{
					throw new SoapFault("Client", "Server did not recognize the operation " + operation);
				}
				return result;
			}
		}

		private static XElement field(XElement session, string attribute, string element)
		{
			string value = (string) session.Attribute(attribute);
			return value == null ? null : new XElement(ns + element, value);
		}
	}
}
