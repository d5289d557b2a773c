/*
 * Turns a definition string such as "SiteName=s,FarmName=f,XMLService=web1:8080;web2" into a map
 * of field values, or into a SiteDefinition wrapping that map. getSiteDefinitionMap splits the
 * string into name=value pairs and passes each one to parseArgAndValue, which checks the value and
 * writes it into the shared map. The XML service hosts, port, protocol and SSL relay port all
 * update one ServiceSource held under FIELD_XML_SERVICE, so these pairs may come in any order.
 * Once every pair has been read, a present service source gets default settings for anything left
 * unset.
 */
using System;
using System.Collections;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wi.install.@config;

namespace com.obrotro.wi.install.cli
{


	public class SiteDefinitionFactory:System.Object
	{
		/// <summary>
		/// Returned by parseServerAndOptionalPortList when no host in the list carries a port.
		/// </summary>
		private const int PORT_UNSPECIFIED = - 1;
		
		/// <summary>
		/// isValidFarmName rejects a farm name that contains any one of these characters. An empty
		/// name passes.
		/// </summary>
		private const System.String CHARS_INVALID_IN_FARM_NAMES = "\\/;:.*?=<>|[]()'\"#";
		private const System.String INVALID_HOSTNAME_CHARS = ":";
		
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		virtual public SiteDefinition getSiteDefinition(System.String siteDefStr, System.String siteDefType)
		{
			java.util.Map map = getSiteDefinitionMap(siteDefStr, siteDefType);
			return new SiteDefinition(map);
		}
		
        /// <summary>
        /// Pairs are split on ',' and then on '=', and each name and value is trimmed. A pair must
        /// have exactly one name and one value, so "FarmName" or "a=b=c" throws
        /// INVALID_SITE_DEFINITION. Runs of delimiters count as one, so ",," adds nothing and an
        /// empty string yields an empty map.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		virtual public java.util.Map getSiteDefinitionMap(System.String siteDefStr, System.String siteDefType)
		{
			
			// Fields are stored under the name as the caller typed it, for example "xmlservice".
			// Lookups by the constant names find such entries only if this map compares keys
			// without regard to case.
			java.util.Map map = new CaseInsensitiveHashMap();
			
			
			java.util.StringTokenizer pairStrTok = new java.util.StringTokenizer(siteDefStr, ",");
			while (pairStrTok.hasMoreTokens())
			{
				System.String pair = pairStrTok.nextToken();
				java.util.StringTokenizer argAndValueStrTok = new java.util.StringTokenizer(pair, "=");
				
				if (!argAndValueStrTok.hasMoreTokens())
				{
					throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION, siteDefStr);
				}
				System.String arg = StringImpl.trim(argAndValueStrTok.nextToken());
				
				if (!argAndValueStrTok.hasMoreTokens())
				{
					throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION, siteDefStr);
				}
				System.String val = StringImpl.trim(argAndValueStrTok.nextToken());
				
				if (argAndValueStrTok.hasMoreTokens())
				{
					throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION, siteDefStr);
				}
				parseArgAndValue(arg, val, siteDefType, map);
			}
			
			// Checked only after every pair is read, so the service fields can appear in any order
			// relative to XMLService.
			com.obrotro.wi.install.@config.ServiceSource serviceSource = (com.obrotro.wi.install.@config.ServiceSource) map.get(SiteDefinition.FIELD_XML_SERVICE);
			if (serviceSource != null)
			{
				validateServiceSource(serviceSource, siteDefStr);
			}
			
			return map;
		}
		
        /// <summary>
        /// Requires at least one host. It then fills in only the settings no pair gave: port 80,
        /// HTTP and SSL relay port 443.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		private void  validateServiceSource(com.obrotro.wi.install.@config.ServiceSource serviceSource, System.String siteDefStr)
		{
			if (serviceSource.getServices().size() == 0)
			{
				throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION, siteDefStr);
			}
			if (!serviceSource.hasServicePort())
			{
				serviceSource.setServicePort(80);
			}
			if (!serviceSource.hasTransportType())
			{
				serviceSource.setTransportType(SiteDefinition.VALUE_HTTP);
			}
			if (!serviceSource.hasSslRelayPort())
			{
				serviceSource.setSslRelayPort(443);
			}
		}
		
		/// <summary>
		/// True when arg equals any prefix followed by the suffix, ignoring case. For example,
		/// "pnaRevert" matches the suffix "Revert" through the prefix "PNA".
		/// </summary>
		virtual public bool matchesComponentField(System.String arg, System.String fieldSuf)
		{
			for (int i = 0; i < SiteDefinition.FIELDPREFIXES.Length; i++)
			{
				if (StringImpl.equalsIgnoreCase(arg, (SiteDefinition.FIELDPREFIXES[i]) + fieldSuf))
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Unlike matchesComponentField, this check is case-sensitive and only looks at the start
		/// of arg. "PNAUpdate" gives "PNA", while "pnaUpdate" gives null.
		/// </summary>
		virtual public System.String getArgFieldPrefix(System.String arg)
		{
			for (int i = 0; i < SiteDefinition.FIELDPREFIXES.Length; i++)
			{
				if (StringImpl.startsWith(arg, SiteDefinition.FIELDPREFIXES[i]))
				{
					return SiteDefinition.FIELDPREFIXES[i];
				}
			}
			
			return null;
		}
		
        /// <summary>
        /// Field names are matched ignoring case, with one branch per field. Each branch either
        /// writes into siteDefMap or throws. SiteName is stored without any check.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		virtual public void  parseArgAndValue(System.String arg, System.String value, System.String siteDefType, java.util.Map siteDefMap)
		{
			if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_SITE_NAME))
			{
				siteDefMap.put(arg, value);
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_FARM_NAME))
			{
				if (!isValidFarmName(value))
				{
					throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION_PAIR, arg, value);
				}
				siteDefMap.put(arg, value);
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_XML_SERVICE))
			{
				// Reuses a source that XMLSPort, XMLSProtocol or XMLSSSLPort created earlier, so
				// their settings are kept. Each XMLService pair replaces the host list rather than
				// adding to it.
				com.obrotro.wi.install.@config.ServiceSource serviceSource = (com.obrotro.wi.install.@config.ServiceSource) siteDefMap.get(SiteDefinition.FIELD_XML_SERVICE);
				if (serviceSource == null)
				{
					serviceSource = new com.obrotro.wi.install.@config.ServiceSource();
				}
				
				java.util.ArrayList serviceHosts = new java.util.ArrayList();
				int serverPort;
				try
				{
					serverPort = parseServerAndOptionalPortList(value, serviceHosts);
				}
				catch (SiteLibException e)
				{
					// Generic host-list errors are rethrown with XML-service-specific types,
					// keeping their parameters. Other error types propagate unchanged.
					if (System.Object.ReferenceEquals(e.getErrorType(), SiteLibException.DIFFERING_PORTS_IN_FARM))
					{
						throw new SiteLibException(SiteLibException.DIFFERING_XML_PORTS_IN_FARM, e.getParams()[0], e.getParams()[1]);
					}
					else
					{
						if (System.Object.ReferenceEquals(e.getErrorType(), SiteLibException.INVALID_SERVER_AND_PORT))
						{
							throw new SiteLibException(SiteLibException.INVALID_XMLSVC_SERVER_AND_PORT, e.getParams()[0]);
						}
						throw;
					}
				}
				// A port from the host list conflicts with one set earlier even when the two are
				// equal. For example, "XMLSPort=80,XMLService=web1:80" throws
				// DIFFERING_XML_PORT_SPECS.
				if (serverPort != PORT_UNSPECIFIED)
				{
					if (serviceSource.hasServicePort())
					{
						throw new SiteLibException(SiteLibException.DIFFERING_XML_PORT_SPECS);
					}
					serviceSource.setServicePort(serverPort);
				}
				serviceSource.setServices(serviceHosts);
				
				siteDefMap.put(arg, serviceSource);
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_XML_SVC_PORT))
			{
				com.obrotro.wi.install.@config.ServiceSource serviceSource = getXmlServiceSource(siteDefMap);
				// The same conflict check in the other order: a port already taken from the
				// XMLService hosts, or from an earlier XMLSPort, makes this throw.
				if (serviceSource.hasServicePort())
				{
					throw new SiteLibException(SiteLibException.DIFFERING_XML_PORT_SPECS);
				}
				serviceSource.setServicePort(ServerAndPort.validatePort(value));
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_XML_SVC_PROTOCOL))
			{
				com.obrotro.wi.install.@config.ServiceSource serviceSource = getXmlServiceSource(siteDefMap);
				// The value is stored as typed, so "https" stays lowercase.
				if (StringImpl.equalsIgnoreCase(value, SiteDefinition.VALUE_HTTP) || StringImpl.equalsIgnoreCase(value, SiteDefinition.VALUE_HTTPS) || StringImpl.equalsIgnoreCase(value, SiteDefinition.VALUE_SSL))
				{
					serviceSource.setTransportType(value);
				}
				else
				{
					throw new SiteLibException(SiteLibException.INVALID_PROTOCOL, value);
				}
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_XML_SVC_SSL_PORT))
			{
				com.obrotro.wi.install.@config.ServiceSource serviceSource = getXmlServiceSource(siteDefMap);
				// A repeated SSL relay port is not checked for conflict; the last one wins.
				serviceSource.setSslRelayPort(ServerAndPort.validatePort(value));
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_AGE_URL) || StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_AG_AUTH_SVC_URL))
			{
				// Either name sets both fields to the same URL. An auth point whose type is still
				// unset becomes AccessGateway with password prompting Off. An auth point that
				// already has a type keeps it.
				if (Util.getUtil().isValidHttpURL(value))
				{
					siteDefMap.put(SiteDefinition.FIELD_AGE_URL, value);
					siteDefMap.put(SiteDefinition.FIELD_AG_AUTH_SVC_URL, value);
					
					AuthPoint authPoint = getAuthPoint(siteDefMap);
					if (authPoint.getAuthPointType() == null)
					{
						authPoint.setAuthPointType(SiteDefinition.VALUE_AUTH_POINT_AG);
						authPoint.setAGPromptPassword(SiteDefinition.VALUE_OFF);
					}
				}
				else
				{
					throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION_PAIR, arg, value);
				}
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_APP_ACCESS_METHODS))
			{
				java.util.List appAccMethods = new java.util.ArrayList();
				
				// Methods are split on ';', stored in canonical case and de-duplicated in
				// first-seen order, so "streaming;Remote;REMOTE" gives [Streaming, Remote]. A
				// value with no method, such as ";", or any other method name throws.
				java.util.StringTokenizer accMethStrTok = new java.util.StringTokenizer(value, ";");
				if (!accMethStrTok.hasMoreTokens())
				{
					throw new SiteLibException(SiteLibException.INVALID_APP_ACCESS_METHODS, value);
				}
				
				while (accMethStrTok.hasMoreTokens())
				{
					System.String accMethod = accMethStrTok.nextToken();
					
					if (StringImpl.equalsIgnoreCase(accMethod, SiteDefinition.VALUE_REMOTE))
					{
						if (!appAccMethods.contains(SiteDefinition.VALUE_REMOTE))
						{
							appAccMethods.add(SiteDefinition.VALUE_REMOTE);
						}
					}
					else if (StringImpl.equalsIgnoreCase(accMethod, SiteDefinition.VALUE_STREAMING))
					{
						if (!appAccMethods.contains(SiteDefinition.VALUE_STREAMING))
						{
							appAccMethods.add(SiteDefinition.VALUE_STREAMING);
						}
					}
					else
					{
						throw new SiteLibException(SiteLibException.INVALID_APP_ACCESS_METHODS, value);
					}
				}
				siteDefMap.put(arg, appAccMethods);
			}
			else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_UI_BRANDING))
			{
				// Accepts Applications or Desktops in any case and stores the value exactly as
				// typed.
				if (StringImpl.equalsIgnoreCase(value, SiteDefinition.VALUE_APPS) || StringImpl.equalsIgnoreCase(value, SiteDefinition.VALUE_DESKTOPS))
				{
					siteDefMap.put(arg, value);
				}
				else
				{
					throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION_PAIR, arg, value);
				}
			}
			else if (!StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_CONFIG))
			{
				throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION_PAIR, arg, value);
			}
		}
		
		/// <summary>
		/// Creates and stores an empty ServiceSource on first use. This lets the port, protocol and
		/// SSL port fields arrive before XMLService and still share one object.
		/// </summary>
		private com.obrotro.wi.install.@config.ServiceSource getXmlServiceSource(java.util.Map siteDefMap)
		{
			com.obrotro.wi.install.@config.ServiceSource serviceSource = (com.obrotro.wi.install.@config.ServiceSource) siteDefMap.get(SiteDefinition.FIELD_XML_SERVICE);
			if (serviceSource == null)
			{
				serviceSource = new com.obrotro.wi.install.@config.ServiceSource();
				siteDefMap.put(SiteDefinition.FIELD_XML_SERVICE, serviceSource);
			}
			return serviceSource;
		}
		
        /// <summary>
        /// Adds every host to serviceHosts and returns the one port the list agrees on, or -1 if
        /// none is given. Hosts without a port may sit beside ported ones: "a:81;b;c:81" gives
        /// hosts [a, b, c] and port 81. "a:81;b:82" throws DIFFERING_PORTS_IN_FARM with "a:81" and
        /// "b:82".
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		private int parseServerAndOptionalPortList(System.String value, java.util.List serviceHosts)
		{
			java.util.List serverAndPortList = parseServerAndPortList(value);
			
			java.util.Iterator iter = serverAndPortList.iterator();
			int port = PORT_UNSPECIFIED;
			bool foundPort = false;
			ServerAndPort serverAndPortFound = null;
			while (iter.hasNext())
			{
				ServerAndPort serverAndPort = (ServerAndPort) iter.next();
				if (serverAndPort.hasPort())
				{
					if (foundPort && (serverAndPort.getPort() != port))
					{
						throw new SiteLibException(SiteLibException.DIFFERING_PORTS_IN_FARM, serverAndPortFound.ToString(), serverAndPort.ToString());
					}
					foundPort = true;
					serverAndPortFound = serverAndPort;
					port = serverAndPort.getPort();
				}
				serviceHosts.add(serverAndPort.getServer());
			}
			return port;
		}
		
        /// <summary>
        /// Splits on ';' and parses each entry with ServerAndPort. A string made only of separators
        /// throws INVALID_SERVER_AND_PORT with the whole text.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		private java.util.List parseServerAndPortList(System.String listStr)
		{
			java.util.List serverAndPortList = new java.util.ArrayList();
			
			java.util.StringTokenizer pairStrTok = new java.util.StringTokenizer(listStr, ";");
			if (!pairStrTok.hasMoreTokens())
			{
				throw new SiteLibException(SiteLibException.INVALID_SERVER_AND_PORT, listStr);
			}
			
			while (pairStrTok.hasMoreTokens())
			{
				ServerAndPort serverAndPort = new ServerAndPort(pairStrTok.nextToken());
				serverAndPortList.add(serverAndPort);
			}
			return serverAndPortList;
		}
		
		private bool isValidFarmName(System.String farmName)
		{
			for (int i = 0; i < StringImpl.length(farmName); i++)
			{
				for (int j = 0; j < StringImpl.length(CHARS_INVALID_IN_FARM_NAMES); j++)
				{
					if (StringImpl.charAt(farmName, i) == StringImpl.charAt(CHARS_INVALID_IN_FARM_NAMES, j))
					{
						return false;
					}
				}
			}
			return true;
		}
		
		[JavaFlags(8)]
		public static bool isValidHostName(System.String hostName)
		{
			for (int i = 0; i < StringImpl.length(hostName); i++)
			{
				for (int j = 0; j < StringImpl.length(INVALID_HOSTNAME_CHARS); j++)
				{
					if (StringImpl.charAt(hostName, i) == StringImpl.charAt(INVALID_HOSTNAME_CHARS, j))
					{
						return false;
					}
				}
			}
			return true;
		}
		
        /// <summary>
        /// Splits on ';' and trims each host. A host containing ':' is rejected with
        /// INVALID_HOST_LIST naming that host.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		private java.util.Vector parseHostList(System.String listStr)
		{
			java.util.Vector hosts = new java.util.Vector();
			
			java.util.StringTokenizer hostStrTok = new java.util.StringTokenizer(listStr, ";");
			if (!hostStrTok.hasMoreTokens())
			{
				throw new SiteLibException(SiteLibException.INVALID_HOST_LIST, listStr);
			}
			
			while (hostStrTok.hasMoreTokens())
			{
				System.String host = hostStrTok.nextToken();
				
				host = StringImpl.trim(host);
				
				if (isValidHostName(host))
				{
					hosts.addElement(host);
				}
				else
				{
					throw new SiteLibException(SiteLibException.INVALID_HOST_LIST, host);
				}
			}
			return hosts;
		}
		
		/// <summary>
		/// Returns the stored auth point, first creating and storing an empty one if absent, so
		/// callers can change it in place.
		/// </summary>
		virtual public AuthPoint getAuthPoint(java.util.Map siteDefMap)
		{
			AuthPoint authPoint = (AuthPoint) siteDefMap.get(SiteDefinition.FIELD_AUTH_POINT);
			if (authPoint == null)
			{
				authPoint = new AuthPoint();
				siteDefMap.put(SiteDefinition.FIELD_AUTH_POINT, authPoint);
			}
			return authPoint;
		}

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
