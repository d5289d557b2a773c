/*
 * Turns incoming XML request strings from several protocols into typed request objects, and turns
 * resource, session and password-change results back into UTF-8 XML strings. Each parse method
 * picks a protocol marshaller, gets the string's bytes through getXmlBytes, checks that the
 * decoded message is the one expected message class, and wraps it in a request object. That
 * request object receives this service and, depending on the kind, the shared engine, farms,
 * properties and environment. Enumeration responses group resources into app data sets keyed by
 * the nested AppDataSetCommonElements class. Access tokens are checked only against a validator
 * supplied after construction.
 */
namespace com.obrotro.wing.pnagentimpl
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using System;
	using com.obrotro.authentication.tokens;
	using com.obrotro.wing;
	using com.obrotro.wing.core;
	using com.obrotro.wing.pnagent;
	using com.obrotro.wing.types;
	using com.obrotro.wing.util;
	using com.obrotro.wing.webpn;
	using com.obrotro.wi.util;
	using com.obrotro.xml.rt;
    
	
	/// <summary>
	/// The four constructor collaborators are required and fixed; the token validator is the only
	/// optional collaborator and is attached later through setAccessTokenValidator.
	/// </summary>
	[JavaInterfaces("1;com/obrotro/wing/pnagent/PNAgentService;")]
	public class PNAgentServiceImpl : com.obrotro.wing.pnagent.PNAgentService
	{
		
		/// <summary>
		/// Passed on only to enumeration requests; the reconnect, launch, password and power-off
		/// request objects do not receive it.
		/// </summary>
		[JavaFlags(0)]
		public StaticEnvironmentAdaptor env;
		
		private com.obrotro.wing.core.Provider engine;
		
		private java.util.Map properties;
		
		/// <summary>
		/// Only checked for null, so an empty array is accepted. Its length also decides how InName
		/// is built in convertResourceInfoToAppData: with more than one farm the source name is
		/// prefixed.
		/// </summary>
		private com.obrotro.wing.core.Source[] farms;
		
		/// <summary>
		/// Stays null until setAccessTokenValidator is called; while null, verifyAccessToken
		/// returns without checking anything.
		/// </summary>
		private AccessTokenValidator tokenValidator;
		
		/// <summary>
		/// Fields are cleared first and then the arguments are checked in the order env, engine,
		/// properties, farms. The first null argument raises IllegalArgumentException before any
		/// field is assigned, so a failed construction never leaves a partly set instance.
		/// </summary>
		public PNAgentServiceImpl(StaticEnvironmentAdaptor env, com.obrotro.wing.core.Provider engine, com.obrotro.wing.core.Source[] farms, java.util.Map properties)
		{
			this.env = null;
			this.engine = null;
			this.properties = null;
			this.farms = null;
			tokenValidator = null;
			if (env == null)
			{
				throw new java.lang.IllegalArgumentException("The environment must be non-null");
			}
			if (engine == null)
			{
				throw new java.lang.IllegalArgumentException("Engine must be non-null");
			}
			if (properties == null)
			{
				throw new java.lang.IllegalArgumentException("properties must be non-null");
			}
			if (farms == null)
			{
				throw new java.lang.IllegalArgumentException("famrs must be non-null");
			}
			this.env = env;
			this.engine = engine;
			this.properties = properties;
			this.farms = farms;
		}
		
		/// <summary>
		/// Decodes with the NFuse marshaller and accepts only RequestAppData. Any other well-formed
		/// message raises InvalidProtocolException. The token is passed on as given; this method
		/// does not call verifyAccessToken.
		/// </summary>
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		public virtual EnumerationRequest parseEnumerationRequest(System.String xml, AccessToken token)
		{
			XmlMessage m = this.unmarshallNFuseProtocol(xml);
			if (!(m is com.obrotro.xml.NFuseProtocol.RequestAppData))
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("parseEnumerationRequest error");
			}
			com.obrotro.xml.NFuseProtocol.RequestAppData request = (com.obrotro.xml.NFuseProtocol.RequestAppData) m;
			return new EnumerationRequestImpl(this, token, request, env, engine, farms, properties);
		}
		
		/// <summary>
		/// Uses the same NFuse marshaller as enumeration and tells the two apart only by the
		/// decoded message class. Unlike enumeration, the environment is not passed to the request.
		/// </summary>
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		public virtual ReconnectRequest parseReconnectRequest(System.String xml, AccessToken token)
		{
			XmlMessage m = this.unmarshallNFuseProtocol(xml);
			if (!(m is com.obrotro.xml.NFuseProtocol.RequestReconnectSessionData))
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("parseEnumerationRequest error");
			}
			com.obrotro.xml.NFuseProtocol.RequestReconnectSessionData request = (com.obrotro.xml.NFuseProtocol.RequestReconnectSessionData) m;
			return new ReconnectRequestImpl(this, token, request, engine, farms, properties);
		}
		
		/// <summary>
		/// The only parser that uses the PNAgent marshaller. It also calls
		/// MessageDataReceivedNoProtocolWrapper instead of the MessageDataReceived call used by the
		/// other decoders.
		/// </summary>
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		public virtual LaunchRequest parseLaunchRequest(System.String xml, AccessToken token)
		{
			XmlMessage m = this.unmarshallPnaProtocol(xml);
			if (!(m is com.obrotro.xml.PNAgentProtocol.PNAgentResourceRequest))
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("parseEnumerationRequest error");
			}
			com.obrotro.xml.PNAgentProtocol.PNAgentResourceRequest request = (com.obrotro.xml.PNAgentProtocol.PNAgentResourceRequest) m;
			return new LaunchRequestImpl(this, token, request, engine, farms, properties);
		}
		
		/// <summary>
		/// Takes no access token, and the resulting request receives only this service, the message
		/// and the farms.
		/// </summary>
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		public virtual ChangePasswordRequest parseChangePasswordRequest(System.String xml)
		{
			XmlMessage m = this.unmarshallAdminProtocol(xml);
			if (!(m is com.obrotro.xml.AdminProtocol.RequestChangePassword))
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("parseChangePasswordRequest error");
			}
			com.obrotro.xml.AdminProtocol.RequestChangePassword request = (com.obrotro.xml.AdminProtocol.RequestChangePassword) m;
			return new ChangePasswordRequestImpl(this, request, farms);
		}
		
		/// <summary>
		/// Power-off is the only desktop control message accepted; any other machine-control
		/// message is rejected as unrecognized.
		/// </summary>
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		public virtual DesktopControlRequest parseDesktopControlRequest(System.String xml, AccessToken token)
		{
			XmlMessage m = this.unmarshallMachineControlProtocol(xml);
			if (!(m is com.obrotro.xml.MachineControlProtocol.RequestPowerOffMachine))
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("parseDesktopControlRequest: unrecognized message");
			}
			com.obrotro.xml.MachineControlProtocol.RequestPowerOffMachine request = (com.obrotro.xml.MachineControlProtocol.RequestPowerOffMachine) m;
			return new DesktopPowerOffRequestImpl(this, token, request, engine, farms);
		}
		
		/// <summary>
		/// The trace records only the length of the input, not its content; a null string is traced
		/// as length 0 and then rejected by getXmlBytes. If the marshaller returns null, that
		/// becomes InvalidProtocolException("invalid xml").
		/// </summary>
		[JavaThrownExceptions("1;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		private XmlMessage unmarshallNFuseProtocol(System.String xml)
		{
			
			if (Trace.enabled("Launch"))
			{
				Trace.trace(this, "unmarshallNFuseProtocol: xml length=" + (xml == null ? 0 : xml.Length));
			}
			sbyte[] xmlBytes = this.getXmlBytes(xml);
			XmlMarshall marshaller = new com.obrotro.xml.NFuseProtocol.NFuseProtocolMarshaller();
			XmlMessage msg = marshaller.MessageDataReceived(xmlBytes);
			if (msg == null)
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("invalid xml");
			}
			return msg;
		}
		
		[JavaThrownExceptions("1;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		private XmlMessage unmarshallPnaProtocol(System.String xml)
		{
			
			if (Trace.enabled("Launch"))
			{
				Trace.trace(this, "unmarshallPnaProtocol: xml length=" + (xml == null ? 0 : xml.Length));
			}
			sbyte[] xmlBytes = this.getXmlBytes(xml);
			XmlMarshall marshaller = new com.obrotro.xml.PNAgentProtocol.PNAgentProtocolMarshaller();
			XmlMessage msg = marshaller.MessageDataReceivedNoProtocolWrapper(xmlBytes);
			if (msg == null)
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("invalid xml");
			}
			return msg;
		}
		
		[JavaThrownExceptions("1;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		private XmlMessage unmarshallAdminProtocol(System.String xml)
		{
			
			if (Trace.enabled("Launch"))
			{
				Trace.trace(this, "unmarshallAdminProtocol: xml length=" + (xml == null ? 0 : xml.Length));
			}
			sbyte[] xmlBytes = this.getXmlBytes(xml);
			XmlMarshall marshaller = new com.obrotro.xml.AdminProtocol.AdminProtocolMarshaller();
			XmlMessage msg = marshaller.MessageDataReceived(xmlBytes);
			if (msg == null)
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("invalid xml");
			}
			return msg;
		}
		
		/// <summary>
		/// Follows the same decode-and-null-check steps as the other three decoders, but writes no
		/// trace.
		/// </summary>
		[JavaThrownExceptions("1;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		private XmlMessage unmarshallMachineControlProtocol(System.String xml)
		{
			
			sbyte[] xmlBytes = this.getXmlBytes(xml);
			XmlMarshall marshaller = new com.obrotro.xml.MachineControlProtocol.MachineControlProtocolMarshaller();
			XmlMessage msg = marshaller.MessageDataReceived(xmlBytes);
			if (msg == null)
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("invalid xml");
			}
			return msg;
		}
		
		/// <summary>
		/// A null string is rejected here, before any marshaller sees it. UTF8 is tried first; if
		/// that encoding name is rejected, the bytes come from the platform default encoding
		/// instead.
		/// </summary>
		[JavaThrownExceptions("1;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		private sbyte[] getXmlBytes(System.String xml)
		{
			if (xml == null)
			{
				throw new com.obrotro.wing.pnagent.InvalidProtocolException("null XML message");
			}
			try
			{
				return StringImpl.getBytes(xml, "UTF8");
			}
			catch (java.io.UnsupportedEncodingException)
			{
				return StringImpl.getBytes(xml);
			}
		}
		
		public virtual Component getEngine()
		{
			return engine;
		}
		
		/// <summary>
		/// Works in two passes. The first pass groups resources under a key made of the resource's
		/// cookie set and its RADE license attribute. The second pass emits one AppDataSet per key.
		/// Example: app A and app B have no cookies and no license, and app C has one cookie; this
		/// gives two sets, {A,B} and {C}. Documents get an empty cookie array, so they share a set
		/// with cookie-less apps that have the same license value. Empty input gives a zero-length
		/// AppDataSet array.
		/// </summary>
		private com.obrotro.xml.NFuseProtocol.ResponseAppData buildResponseAppData(com.obrotro.wing.webpn.ResourceInfo[] resources)
		{
			com.obrotro.xml.NFuseProtocol.ResponseAppData m = new com.obrotro.xml.NFuseProtocol.ResponseAppData();
			java.util.Map appDataSets = new java.util.HashMap();
			int i;
			for (i = 0; i < resources.Length; i++)
			{
				ClientCookie[] cookies = null;
				com.obrotro.wing.webpn.ResourceInfo ri = resources[i];
				System.String radeLicense = ri.getAttribute("Obrotro.MPS.RadeLicenseType");
				// Only applications and documents are accepted; any other ResourceInfo kind aborts
				// the whole response with IllegalArgumentException.
				if (ri is com.obrotro.wing.webpn.ApplicationInfo)
				{
					ApplicationInfo appInfo = (ApplicationInfo) ri;
					cookies = appInfo.getClientCookies();
				}
				else if (ri is com.obrotro.wing.webpn.DocumentInfo)
				{
					cookies = new ClientCookie[0];
				}
				else
				{
					throw new java.lang.IllegalArgumentException("Resources can be only apps or docs");
				}
				PNAgentServiceImpl.AppDataSetCommonElements dse = new PNAgentServiceImpl.AppDataSetCommonElements(this, cookies, radeLicense);
				// Get-or-create on the list for this key: the first resource with a given cookie
				// set and license starts a new list, and later matches are appended, so input
				// order is kept within a set.
				java.util.List data = (java.util.List) appDataSets.@get(dse);
				if (data == null)
				{
					data = new java.util.ArrayList();
					data.@add(ri);
					appDataSets.put(dse, data);
				}
				else
				{
					data.@add(ri);
				}
			}
			// The sets come out in HashMap iteration order, which need not match the order in
			// which the resources first appeared.
			java.util.List dss = new java.util.ArrayList();
			java.util.Iterator iter = appDataSets.keySet().iterator();
			while (iter.hasNext())
			{
				PNAgentServiceImpl.AppDataSetCommonElements dse = (PNAgentServiceImpl.AppDataSetCommonElements) iter.next();
				ClientCookie[] cookies = dse.getCookies();
				com.obrotro.xml.NFuseProtocol.AppDataSet ds = new com.obrotro.xml.NFuseProtocol.AppDataSet();
				// Each key cookie's name, target and value are copied into a new wire cookie. The
				// order comes from the key's internal HashSet, not from the resource's own cookie
				// array.
				ds.ClientCookie = new com.obrotro.xml.NFuseProtocol.ClientCookie[cookies.Length];
				for (int j = 0; j < cookies.Length; j++)
				{
					ds.ClientCookie[j] = new com.obrotro.xml.NFuseProtocol.ClientCookie();
					ds.ClientCookie[j].name = cookies[j].getName();
					ds.ClientCookie[j].target = cookies[j].getTarget();
					ds.ClientCookie[j].u = cookies[j].getValue();
				}
				ds.RadeLicenseType = dse.getRadeLicenseType();
				// Looked up again with the same key object, so this always finds the non-empty
				// list built in the first pass.
				java.util.List data = (java.util.List) appDataSets.@get(dse);
				ds.AppData = new com.obrotro.xml.NFuseProtocol.AppData[data.size()];
				java.util.Iterator iterData = data.iterator();
				int index = 0;
				while (iterData.hasNext())
				{
					ds.AppData[index++] = this.convertResourceInfoToAppData((com.obrotro.wing.webpn.ResourceInfo) iterData.next());
				}
				// Every set gets the same fixed scope values, whatever the resources in it are.
				ds.Scope = new com.obrotro.xml.NFuseProtocol.Scope();
				ds.Scope.traverse = "onelevel";
				ds.Scope.type = "PNFolder";
				dss.@add(ds);
			}
			m.AppDataSet = (com.obrotro.xml.NFuseProtocol.AppDataSet[]) dss.toArray(new com.obrotro.xml.NFuseProtocol.AppDataSet[0]);
			return m;
		}
		/// <summary>
		/// The response marshaller is built with the integer arguments 5 and 1, the same pair used
		/// for reconnect responses; the result is the marshalled UTF-8 string.
		/// </summary>
		public virtual System.String generateEnumerationResponse(com.obrotro.wing.webpn.ResourceInfo[] resources)
		{
			XmlMessage response = this.buildResponseAppData(resources);
			XmlMarshall marshaller = new com.obrotro.xml.NFuseProtocol.NFuseProtocolMarshaller(new java.lang.Integer(5), new java.lang.Integer(1));
			return marshaller.MarshallMessageUTF8(response);
		}
		
		/// <summary>
		/// Fills the fields shared by both kinds first: display name, type, icons, and a power-off
		/// permission for desktops. It then branches into application settings or document content
		/// settings. The type is set to "app" in both branches; documents are set apart by the
		/// ClientType "content".
		/// </summary>
		private com.obrotro.xml.NFuseProtocol.AppData convertResourceInfoToAppData(com.obrotro.wing.webpn.ResourceInfo ri)
		{
			// Never changed, so comparing isEnabled() against it just yields the enabled flag;
			// appisdisabled ends up as the negation of isEnabled().
			bool ifChanged = true;
			com.obrotro.xml.NFuseProtocol.AppData ad = new com.obrotro.xml.NFuseProtocol.AppData();
			bool isApp;
			if (ri is com.obrotro.wing.webpn.ApplicationInfo)
			{
				isApp = true;
			}
			else if (ri is com.obrotro.wing.webpn.DocumentInfo)
			{
				isApp = false;
			}
			else
			{
				throw new java.lang.IllegalArgumentException("Resource must be a published app or doc");
			}
			
			ad.FName = ri.getDisplayName();
			ad.type = "app";
			com.obrotro.xml.NFuseProtocol.Details d = new com.obrotro.xml.NFuseProtocol.Details();
			ad.Details = new com.obrotro.xml.NFuseProtocol.Details[1];
			ad.Details[0] = d;
			
			// A single icon goes into Details.Icon through encodeAtoP; the multi-image icons below
			// are written separately.
			Icon icon = ri.getIcon();
			if (icon != null)
			{
				d.Icon = new System.String[1];
				d.Icon[0] = ObrotroCodec.encodeAtoP(icon.getRawBytes());
			}
			
			// Icon format descriptions are written only when the array is non-null and non-empty;
			// size and bpp are turned into decimal strings.
			IconType[] ita = ri.getMultiImageIconInfo();
			if (ita != null && ita.Length > 0)
			{
				d.IconInfo = new com.obrotro.xml.NFuseProtocol.IconInfo();
				d.IconInfo.IconType = new com.obrotro.xml.NFuseProtocol.IconType[ita.Length];
				for (int i = 0; i < ita.Length; i++)
				{
					d.IconInfo.IconType[i] = new com.obrotro.xml.NFuseProtocol.IconType();
					d.IconInfo.IconType[i].size = java.lang.Integer.toString(ita[i].getSize());
					d.IconInfo.IconType[i].bpp = java.lang.Integer.toString(ita[i].getBpp());
					d.IconInfo.IconType[i].format = ita[i].getFormat();
				}
			}
			
			// Each image is written as base64 of its raw bytes, with format fixed to "raw".
			Icon[] mii = ri.getMultiImageIcon();
			if (mii != null && mii.Length > 0)
			{
				ad.IconData = new com.obrotro.xml.NFuseProtocol.IconData[mii.Length];
				for (int i = 0; i < mii.Length; i++)
				{
					ad.IconData[i] = new com.obrotro.xml.NFuseProtocol.IconData();
					ad.IconData[i].size = mii[i].getSize();
					ad.IconData[i].bpp = mii[i].getColorDepth();
					ad.IconData[i].format = "raw";
					ad.IconData[i].Value = StringImpl.createString(ObrotroCodec.base64Encode(mii[i].getRawBytes()));
				}
			}
			
			// Desktops get the "machine-poweroff" permission only when canPowerOff() is true; this
			// pairs with the power-off message accepted by parseDesktopControlRequest.
			if (ri is com.obrotro.wing.webpn.DesktopInfo)
			{
				DesktopInfo desktop = (DesktopInfo) ri;
				if (desktop.canPowerOff())
				{
					ad.Permissions = new com.obrotro.xml.NFuseProtocol.Permissions();
					ad.Permissions.PermissionId = new System.String[1];
					ad.Permissions.PermissionId[0] = "machine-poweroff";
				}
			}
			if (isApp)
			{
				ApplicationInfo ai = (ApplicationInfo) ri;
				// Only ICA_30 and RADE client types are kept, written by their ToString form; if
				// neither is present, ClientType becomes a zero-length array.
				ClientType[] clientTypes = ai.getClientTypes();
				java.util.ArrayList types = new java.util.ArrayList(2);
				for (int i = 0; i < clientTypes.Length; i++)
				{
					if (clientTypes[i] == ClientType.ICA_30 || clientTypes[i] == ClientType.RADE)
					{
						types.@add(clientTypes[i].ToString());
					}
				}
				ad.ClientType = (System.String[]) types.toArray(new System.String[0]);
				ad.RadeOfflineMode = ri.getAttribute("Obrotro.MPS.RadeOfflineMode");
				FileType[] ftypes = ai.getFileTypes();
				// getFileTypes() must return an array, since its Length is read directly; each
				// entry's boolean flags are written as the strings "true" or "false".
				d.FileType = new com.obrotro.xml.NFuseProtocol.FileType[ftypes.Length];
				for (int i = 0; i < ftypes.Length; i++)
				{
					FileType f = ftypes[i];
					com.obrotro.xml.NFuseProtocol.FileType ft = new com.obrotro.xml.NFuseProtocol.FileType();
					d.FileType[i] = ft;
					ft.Description = f.getDescription();
					ft.FileExtension = f.getSupportedExtensions();
					ft.isdefault = (f.isFarmDefault()) ? "true" : "false";
					ft.MimeType = f.getSupportedMIMETypes();
					ft.name = f.getName();
					ft.overwrite = (f.isOverwrite()) ? "true" : "false";
					ft.Parameters = f.getParameters();
				}
				com.obrotro.xml.NFuseProtocol.Settings s = new com.obrotro.xml.NFuseProtocol.Settings();
				d.Settings = new com.obrotro.xml.NFuseProtocol.Settings[1];
				d.Settings[0] = s;
				
				ad.SeqNo = ai.getSequenceNumber();
				ad.ServerType = ai.getServerType();
				
				// Example: with two farms, source "FarmA" and internal name "Notepad" give
				// "FarmA:Notepad"; with zero or one farm the result is just "Notepad".
				ad.InName = farms.Length <= 1 ? ai.getInternalAppName() : ai.getNameOfSource() + ":" + ai.getInternalAppName();
				s.RemoteAccessEnabled = ai.getRemoteAccessEnabled();
				s.Folder = this.trimFolder(ai.getDisplayPath());
				s.appisdisabled = ri.isEnabled() == ifChanged ? false : true;
				
				s.AppOnDesktop = new com.obrotro.xml.NFuseProtocol.AppOnDesktop();
				s.AppOnDesktop.value = ai.getShowOnDesktop();
				s.AppInStartmenu = new com.obrotro.xml.NFuseProtocol.AppInStartmenu();
				s.AppInStartmenu.value = ai.getShowOnStartMenu();
				s.AppInStartmenu.content = ai.getStartMenuPath();
				s.AppInStartmenu.root = ai.getStartMenuRoot();
				
				// True only when the application is also a DesktopInfo.
				s.appisdesktop = ai is com.obrotro.wing.webpn.DesktopInfo;
				
				s.Description = ri.getDescription();
				s.RadeInitialApp = ri.getAttribute("Obrotro.MPS.RadeInitialApp");
				s.RadeExtraCmdLine = ri.getAttribute("Obrotro.MPS.RadeExtraCmdLine");
				s.RadeRunSaferLevel = ri.getAttribute("Obrotro.MPS.RadeRunSaferLevel");
				// An empty description is turned into null, so empty and missing descriptions are
				// treated the same.
				if (StringImpl.equals("", s.Description))
				{
					s.Description = null;
				}
				// Exactly one of full screen, percent or pixels is written, and the unused numbers
				// are set to 0. Example: a 75 percent size gives WinType "percent", WinScale 75
				// and width and height 0. A size matching none of the three throws
				// IllegalArgumentException.
				AppDisplaySize asize = ai.getDisplaySize();
				if (asize != null)
				{
					if (asize.isFullScreen())
					{
						s.WinType = "fullscreen";
						s.WinWidth = 0;
						s.WinHeight = 0;
						s.WinScale = 0;
					}
					else if (asize.isPercentage())
					{
						s.WinType = "percent";
						s.WinScale = asize.getPercentage();
						s.WinWidth = 0;
						s.WinHeight = 0;
					}
					else if (asize.isPixels())
					{
						s.WinType = "pixels";
						s.WinWidth = (int) asize.getWidth();
						s.WinHeight = (int) asize.getHeight();
						s.WinScale = 0;
					}
					else
					{
						throw new java.lang.IllegalArgumentException("Invalid AppDisplaySize");
					}
				}
				// Written only when a color depth is set; the value comes from toICA().
				ColorDepth color = ai.getColorDepth();
				if (color != null)
				{
					s.WinColor = color.toICA();
				}
				s.PublisherName = ri.getAttribute("Obrotro.MPS.PublisherName");
				s.SSLEnabled = ai.getSSLEnabled() ? "true" : "false";
				// Any quality other than OFF becomes "basic" and OFF becomes "none"; a null
				// quality leaves the element unset.
				AudioQuality sound = ai.getAudioQuality();
				if (sound != null)
				{
					s.SoundType = new com.obrotro.xml.NFuseProtocol.SoundType();
					s.SoundType.minimum = false;
					s.SoundType.Text = sound != AudioQuality.OFF ? "basic" : "none";
				}
				// Video is always written as "none", whatever the application says.
				s.VideoType = new com.obrotro.xml.NFuseProtocol.VideoType();
				s.VideoType.minimum = false;
				s.VideoType.Text = "none";
				// Each of the five known levels maps to a fixed string; any other non-null level
				// throws IllegalArgumentException, and a null level leaves Encryption unset.
				EncryptionLevel encryption = ai.getEncryptionLevel();
				if (encryption != null)
				{
					s.Encryption = new com.obrotro.xml.NFuseProtocol.Encryption();
					s.Encryption.minimum = false;
					if (encryption == EncryptionLevel.BASIC)
					{
						s.Encryption.x = "basic";
					}
					else if (encryption == EncryptionLevel.RC5_128)
					{
						s.Encryption.x = "rc5-128";
					}
					else if (encryption == EncryptionLevel.RC5_40)
					{
						s.Encryption.x = "rc5-40";
					}
					else if (encryption == EncryptionLevel.RC5_56)
					{
						s.Encryption.x = "rc5-56";
					}
					else if (encryption == EncryptionLevel.RC5_LOGIN)
					{
						s.Encryption.x = "rc5-login";
					}
					else
					{
						throw new java.lang.IllegalArgumentException("Invalid encryption level");
					}
				}
			}
			else
			{
				// The document branch mirrors the application one, with content settings instead
				// of window, sound and encryption settings, plus the document URL as
				// ContentAddress.
				ad.ClientType = new System.String[1];
				ad.ClientType[0] = "content";
				DocumentInfo di = (DocumentInfo) ri;
				com.obrotro.xml.NFuseProtocol.ContentSettings cs = new com.obrotro.xml.NFuseProtocol.ContentSettings();
				d.ContentSettings = new com.obrotro.xml.NFuseProtocol.ContentSettings[1];
				d.ContentSettings[0] = cs;
				ad.SeqNo = di.getSequenceNumber();
				ad.ServerType = di.getServerType();
				
				ad.InName = farms.Length <= 1 ? di.getInternalDocName() : di.getNameOfSource() + ":" + di.getInternalDocName();
				cs.RemoteAccessEnabled = di.getRemoteAccessEnabled();
				cs.Folder = this.trimFolder(di.getDisplayPath());
				cs.ContentAddress = di.getDocumentURL();
				cs.appisdisabled = ri.isEnabled() == ifChanged ? false : true;
				
				cs.AppOnDesktop = new com.obrotro.xml.NFuseProtocol.AppOnDesktop();
				cs.AppOnDesktop.value = di.getShowOnDesktop();
				cs.AppInStartmenu = new com.obrotro.xml.NFuseProtocol.AppInStartmenu();
				cs.AppInStartmenu.value = di.getShowOnStartMenu();
				cs.AppInStartmenu.content = di.getStartMenuPath();
				cs.AppInStartmenu.root = di.getStartMenuRoot();
				
				cs.Description = ri.getDescription();
				if (StringImpl.equals("", cs.Description))
				{
					cs.Description = null;
				}
			}
			return ad;
		}
		
		/// <summary>
		/// Removes at most one leading and one trailing backslash and maps an empty result to null.
		/// Example: "\Office\Tools\" becomes "Office\Tools"; "\" becomes "" and then null; "\\A"
		/// keeps one backslash and becomes "\A".
		/// </summary>
		private System.String trimFolder(System.String folder)
		{
			if (folder == null)
			{
				return null;
			}
			if (StringImpl.startsWith(folder, "\\"))
			{
				folder = StringImpl.substring(folder, 1);
			}
			if (StringImpl.endsWith(folder, "\\"))
			{
				folder = StringImpl.substring(folder, 0, StringImpl.length(folder) - 1);
			}
			if (StringImpl.equals("", folder))
			{
				folder = null;
			}
			return folder;
		}
		/// <summary>
		/// Uses the same marshaller arguments as the enumeration response.
		/// </summary>
		public virtual System.String generateReconnectResponse(com.obrotro.wing.webpn.SessionInfo[] sessions)
		{
			XmlMessage response = this.buildResponseReconnectSessionData(sessions);
			XmlMarshall marshaller = new com.obrotro.xml.NFuseProtocol.NFuseProtocolMarshaller(new java.lang.Integer(5), new java.lang.Integer(1));
			return marshaller.MarshallMessageUTF8(response);
		}
		
		/// <summary>
		/// Builds a single AppDataSet holding one session entry per SessionInfo, in input order;
		/// unlike enumeration, it has no cookies, scope or license. An empty array gives one set
		/// with no entries.
		/// </summary>
		private com.obrotro.xml.NFuseProtocol.ResponseReconnectSessionData buildResponseReconnectSessionData(com.obrotro.wing.webpn.SessionInfo[] sessions)
		{
			com.obrotro.xml.NFuseProtocol.ResponseReconnectSessionData m = new com.obrotro.xml.NFuseProtocol.ResponseReconnectSessionData();
			m.AppDataSet = new com.obrotro.xml.NFuseProtocol.AppDataSet[1];
			m.AppDataSet[0] = new com.obrotro.xml.NFuseProtocol.AppDataSet();
			com.obrotro.xml.NFuseProtocol.AppDataSet ds = m.AppDataSet[0];
			ds.AppData = new com.obrotro.xml.NFuseProtocol.AppData[sessions.Length];
			for (int i = 0; i < sessions.Length; i++)
			{
				SessionInfo session = sessions[i];
				ds.AppData[i] = new com.obrotro.xml.NFuseProtocol.AppData();
				com.obrotro.xml.NFuseProtocol.AppData ad = ds.AppData[i];
				ad.type = "session";
				ad.InName = session.getId();
				ad.DataType = new com.obrotro.xml.NFuseProtocol.DataType();
				ad.DataType.value = "session";
				ad.ClientType = new System.String[1];
				ad.ClientType[0] = "ica30";
				ad.ServerType = session.getServerType();
				ad.HostId = new com.obrotro.xml.NFuseProtocol.HostId();
				ad.HostId.Value = session.getHostId();
				ad.HostId.type = session.getHostIdType();
				ad.SessionId = session.getSessionId();
			}
			return m;
		}
		/// <summary>
		/// The password-change response uses the admin marshaller with the integer arguments 4 and
		/// 2.
		/// </summary>
		public virtual System.String generateChangePasswordResponse(System.String error)
		{
			XmlMessage response = this.buildResponseChangePassword(error);
			XmlMarshall marshaller = new com.obrotro.xml.AdminProtocol.AdminProtocolMarshaller(new java.lang.Integer(4), new java.lang.Integer(2));
			return marshaller.MarshallMessageUTF8(response);
		}
		
		/// <summary>
		/// The error string is copied as given; null is passed through unchanged.
		/// </summary>
		private com.obrotro.xml.AdminProtocol.ResponseChangePassword buildResponseChangePassword(System.String error)
		{
			com.obrotro.xml.AdminProtocol.ResponseChangePassword m = new com.obrotro.xml.AdminProtocol.ResponseChangePassword();
			m.ErrorId = error;
			return m;
		}
		
		public virtual void setAccessTokenValidator(AccessTokenValidator validator)
		{
			tokenValidator = validator;
		}
		
		/// <summary>
		/// Does nothing while no validator is set. Otherwise a failed validation result, or a
		/// SourceIOException from the validator, is turned into AccessTokenInvalidException. In the
		/// IO case the exception carries the IO message and a null result.
		/// </summary>
		[JavaThrownExceptions("1;com/obrotro/wing/AccessTokenInvalidException;")]
		public virtual void verifyAccessToken(AccessToken t)
		{
			if (tokenValidator != null)
			{
				try
				{
					com.obrotro.wing.types.AccessTokenValidationResult result = tokenValidator.checkAccessTokenWithExpiry(t).getValidationResult();
					
					if (!result.isSuccess())
					{
						throw new com.obrotro.wing.AccessTokenInvalidException("Access token verification failed", t, "", tokenValidator, result);
					}
				}
				catch (SourceIOException e)
				{
					throw new com.obrotro.wing.AccessTokenInvalidException(e.getMessage(), t, "", tokenValidator, (com.obrotro.wing.types.AccessTokenValidationResult) null);
				}
			}
		}
		
		/// <summary>
		/// Map key for grouping enumeration resources. Two keys are equal when their cookie sets
		/// and license strings are equal, so cookie order and duplicate cookies make no difference.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(33)]
		public class AppDataSetCommonElements
		{
			private java.util.Set cookies;
			private System.String radeLicenseType;
			/// <summary>
			/// The hash is computed lazily once and cached. This holds because the cookie set and
			/// license are never changed after construction; getCookies hands out a copy, not the
			/// set.
			/// </summary>
			private java.lang.Integer hashCode;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private PNAgentServiceImpl outerInstance;
			
			public AppDataSetCommonElements(PNAgentServiceImpl outer, ClientCookie[] cookies, System.String radeLicenseType)
			{
				outerInstance = outer;
				this.cookies = null;
				this.radeLicenseType = null;
				hashCode = null;
				if (cookies == null)
				{
					throw new java.lang.IllegalArgumentException("cookies param cannot be null");
				}
				// Copying the cookies into a HashSet drops duplicates and order; this relies on
				// ClientCookie's own equality and hash.
				this.cookies = new java.util.HashSet(java.util.Arrays.asList(cookies));
				this.radeLicenseType = radeLicenseType;
			}
			
			/// <summary>
			/// A hash mismatch rejects quickly. Otherwise the license is compared with the
			/// null-tolerant Objects.equals and the cookie sets are compared as sets.
			/// </summary>
			public override System.Boolean Equals(System.Object ob)
			{
				if (!(ob is PNAgentServiceImpl.AppDataSetCommonElements))
				{
					return false;
				}
				PNAgentServiceImpl.AppDataSetCommonElements ads = (PNAgentServiceImpl.AppDataSetCommonElements) ob;
				if (GetHashCode() != ads.GetHashCode())
				{
					return false;
				}
				return Objects.equals(radeLicenseType, ads.radeLicenseType) && cookies.Equals(ads.cookies) ? true : false;
			}
			
			/// <summary>
			/// XOR of every cookie hash plus the license hash when there is one. XOR does not
			/// depend on order, which matches set equality. Example: cookie hashes 6 and 3 with no
			/// license give 6 ^ 3 = 5.
			/// </summary>
			public override int GetHashCode()
			{
				if (hashCode == null)
				{
					int hash = 0;
					java.util.Iterator iter = cookies.iterator();
					while (iter.hasNext())
					{
						hash ^= ((ClientCookie) iter.next()).GetHashCode();
					}
					if (radeLicenseType != null)
					{
						hash ^= StringImpl.hashCode(radeLicenseType);
					}
					hashCode = new java.lang.Integer(hash);
				}
				return hashCode.intValue();
			}
			
			/// <summary>
			/// Each call returns a new array in the set's iteration order, so callers cannot change
			/// the key's contents through it.
			/// </summary>
			public virtual ClientCookie[] getCookies()
			{
				return (ClientCookie[]) cookies.toArray(new ClientCookie[0]);
			}
			
			public virtual System.String getRadeLicenseType()
			{
				return radeLicenseType;
			}
		}
	}
}
