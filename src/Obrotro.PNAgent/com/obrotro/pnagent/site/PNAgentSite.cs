using System;
using System.IO;
using System.Web;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.aspnetenvironment;
using com.obrotro.wi.config;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.pnagent;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;
using com.obrotro.xml.rt;
using NFuse = com.obrotro.xml.NFuseProtocol;
using MachineControl = com.obrotro.xml.MachineControlProtocol;

namespace com.obrotro.pnagent.site
{
	/// <summary>
	/// The PNAgent site's code: its start (Global.asax), which builds the service from the site's
	/// configuration, and its pages, each answering the XML request posted to it in the protocol
	/// it came in: enum.aspx, reconnect.aspx, launch.aspx (a launch file), ChangePassword.aspx and
	/// desktopControl.aspx; the integrated_ and smartcard_ pages take the user from the web
	/// server's Windows logon, where there is one.
	/// </summary>
	public class PNAgentSite
	{
		/// <summary> The site's settings, from the site folder.</summary>
		public const string CONFIGURATION_FILE = "conf/WebInterface.conf";

		private const string XML_TYPE = "text/xml";

		private PNAgentSite()
		{
		}

		/// <summary>
		/// Builds the service from the site's configuration and keeps it, with its builder, the
		/// adaptor and the configuration provider, in the application's attributes.
		/// </summary>
		/// <exception cref="com.obrotro.wi.config.ConfigurationException">if the settings cannot be used</exception>
		public static void start(HttpApplication app)
		{
			WIASPNetStaticAdaptor env = new WIASPNetStaticAdaptor(app);
			ConfigurationProvider provider = new ConfigurationProvider(Path.Combine(HttpRuntime.AppDomainAppPath, CONFIGURATION_FILE));
			WIConfiguration config = provider.getWIConfiguration();
			if (config == null)
			{
				throw provider.getLastError();
			}
			PNAgentBuilder builder = PNAgentBuilder.getInstance();
			env.setApplicationAttribute(AppAttributeKey.STATIC_ADAPTOR, env);
			env.setApplicationAttribute(AppAttributeKey.CONFIGURATION_PROVIDER, provider);
			env.setApplicationAttribute(AppAttributeKey.PNAGENT_BUILDER, builder);
			env.setApplicationAttribute(AppAttributeKey.PNAGENT_SERVICE, createService(builder, config, env));
		}

		/// <summary>
		/// The service over the configured farms, which launch on servers (and stream, where the
		/// site offers it); clients connect as the site's client address map routes them, through
		/// the site's client proxy. Tokens are checked against the site's logon methods.
		/// </summary>
		public static PNAgentService createService(PNAgentBuilder builder, WIConfiguration config, StaticEnvironmentAdaptor env)
		{
			if (config.getAppAccessMethodConfiguration().isEnabledAppAccessMethod(AppAccessMethod.STREAMING))
			{
				java.util.Iterator it = config.getMPSFarmConfigs().iterator();
				while (it.hasNext())
				{
					java.util.List clientTypes = ((MPSFarmConfig) it.next()).getClientTypes();
					if (!clientTypes.contains(ClientType.RADE))
					{
						clientTypes.add(ClientType.RADE);
					}
				}
			}
			java.util.Map policies = new java.util.HashMap();
			policies.put("ConnectionRoutingPolicy", config.getDMZRoutingPolicy());
			policies.put("ClientProxyPolicy", config.getClientProxyPolicy());
			builder.setProperty(PNAgentBuilder.PROP_MPSSOURCE_FACTORY_PARAMS, policies);
			PNAgentService service = builder.createService(config, env);
			service.setAccessTokenValidator(new PNAAccessTokenValidator(config.getAuthenticationConfiguration()));
			return service;
		}

		/// <summary>
		/// Answers a page's request. kind is enum, reconnect, launch, changePassword or
		/// desktopControl; serverLogon marks the integrated_ and smartcard_ pages.
		/// </summary>
		public static void processRequest(HttpContext context, string kind, bool serverLogon)
		{
			string xml = new StreamReader(context.Request.InputStream, System.Text.Encoding.UTF8).ReadToEnd();
			PNAgentService service = (PNAgentService) context.Application[AppAttributeKey.PNAGENT_SERVICE];
			AccessToken token = serverLogon ? getServerLogonToken(context) : null;
			StaticEnvironmentAdaptor env = (StaticEnvironmentAdaptor) context.Application[AppAttributeKey.STATIC_ADAPTOR];
			string contentType = XML_TYPE;
			string reply;
			string clientAddress = context.Request.UserHostAddress;
			if (kind == "enum")
			{
				reply = enumerate(service, xml, token, clientAddress);
			}
			else if (kind == "reconnect")
			{
				reply = reconnect(service, xml, token, clientAddress);
			}
			else if (kind == "launch")
			{
				reply = launch(service, env, xml, token, clientAddress, out contentType);
			}
			else if (kind == "changePassword")
			{
				reply = changePassword(service, xml);
			}
			else
			{
				reply = powerOff(service, xml, token, clientAddress);
			}
			context.Response.ContentType = contentType;
			context.Response.ContentEncoding = System.Text.Encoding.UTF8;
			context.Response.Write(reply);
		}

		/// <summary> The user the web server logged on with Windows; null for none.</summary>
		private static AccessToken getServerLogonToken(HttpContext context)
		{
			System.Security.Principal.WindowsIdentity identity = context.User == null ? null : context.User.Identity as System.Security.Principal.WindowsIdentity;
			return identity != null && identity.IsAuthenticated ? new WindowsToken(identity) : null;
		}

		/// <summary>
		/// The request's client device gets the address the request came from (clientAddress), as
		/// the engine's client proxy and address map rules see it.
		/// </summary>
		private static void setDetectedAddress(Request request, string clientAddress)
		{
			request.getContext().getClientDevice().setDetectedAddress(new Address(clientAddress));
		}

		/// <summary> The user's resources (NFuse RequestAppData), or the NFuse error.</summary>
		public static string enumerate(PNAgentService service, string xml, AccessToken token, string clientAddress)
		{
			try
			{
				EnumerationRequest request = service.parseEnumerationRequest(xml, token);
				setDetectedAddress(request, clientAddress);
				return service.generateEnumerationResponse(request.getAllResources());
			}
			catch (java.lang.Exception e)
			{
				return nfuseError(e);
			}
		}

		/// <summary> The user's sessions to reconnect to (NFuse RequestReconnectSessionData), or the NFuse error.</summary>
		public static string reconnect(PNAgentService service, string xml, AccessToken token, string clientAddress)
		{
			try
			{
				ReconnectRequest request = service.parseReconnectRequest(xml, token);
				setDetectedAddress(request, clientAddress);
				return service.generateReconnectResponse(request.getReconnectableSessions());
			}
			catch (java.lang.Exception e)
			{
				return nfuseError(e);
			}
		}

		/// <summary>
		/// Launches the resource of a PNAgentResourceRequest: streamed (a .rad file) when the
		/// client asks only for the streaming client or the resource offers no other of the
		/// clients asked for, else on a server (an .ica file, over the request's ICA template from
		/// the site's conf folder); the NFuse error when it cannot.
		/// </summary>
		public static string launch(PNAgentService service, StaticEnvironmentAdaptor env, string xml, AccessToken token, string clientAddress, out string contentType)
		{
			contentType = XML_TYPE;
			try
			{
				LaunchRequest request = service.parseLaunchRequest(xml, token);
				setDetectedAddress(request, clientAddress);
				ClientType clientType = ClientType.ICA_30;
				ResourceInfo target = request.getTarget();
				if (target is ApplicationInfo && request.getClientTypes().contains(ClientType.RADE)
					&& Array.IndexOf(((ApplicationInfo) target).getClientTypes(), ClientType.RADE) >= 0
					&& (!request.getClientTypes().contains(ClientType.ICA_30) || Array.IndexOf(((ApplicationInfo) target).getClientTypes(), ClientType.ICA_30) < 0))
				{
					clientType = ClientType.RADE;
				}
				CommonAppLaunchInfo info = request.launchApp(new AppLaunchParams(clientType));
				if (info is StreamedAppLaunchInfo)
				{
					contentType = "application/x-rad";
					return request.convertToRADFile((StreamedAppLaunchInfo) info).ToString();
				}
				ICAFile template = null;
				if (request.getICATemplateFileName() != null)
				{
					java.io.InputStream stream = env.getResourceStream("Config", "/" + request.getICATemplateFileName());
					template = stream == null ? null : ICAFile.fromReader(new java.io.InputStreamReader(stream, "UTF8"), true);
				}
				contentType = "application/x-ica";
				return request.convertToICAFile((AppLaunchInfo) info, template, null).ToString();
			}
			catch (java.lang.Exception e)
			{
				contentType = XML_TYPE;
				return nfuseError(e);
			}
		}

		/// <summary>
		/// Changes the password of an Admin RequestChangePassword whose old password is right,
		/// even when it has expired; the reply's ErrorId names the ChangePasswordResult of a
		/// change that failed.
		/// </summary>
		public static string changePassword(PNAgentService service, string xml)
		{
			try
			{
				ChangePasswordRequest request = service.parseChangePasswordRequest(xml);
				ChangePasswordResult result = request.isAccessTokenValid() ? request.changePassword() : ChangePasswordResult.USER_OR_OLD_INVALID;
				return result == ChangePasswordResult.SUCCESS ? request.getChangePasswordResponse() : service.generateChangePasswordResponse(result.ToString());
			}
			catch (java.lang.Exception e)
			{
				return service.generateChangePasswordResponse(errorId(e));
			}
		}

		/// <summary> Powers off the desktop of a MachineControl RequestPowerOffMachine, or the MachineControl error.</summary>
		public static string powerOff(PNAgentService service, string xml, AccessToken token, string clientAddress)
		{
			try
			{
				DesktopControlRequest request = service.parseDesktopControlRequest(xml, token);
				setDetectedAddress(request, clientAddress);
				return request.getResponse();
			}
			catch (java.lang.Exception e)
			{
				MachineControl.ResponseError reply = new MachineControl.ResponseError();
				reply.ErrorId = errorId(e);
				return new MachineControl.MachineControlProtocolMarshaller(new java.lang.Integer(1), new java.lang.Integer(0)).MarshallMessageUTF8(reply);
			}
		}

		private static string nfuseError(java.lang.Exception e)
		{
			NFuse.ResponseError reply = new NFuse.ResponseError();
			reply.ErrorId = errorId(e);
			return new NFuse.NFuseProtocolMarshaller(new java.lang.Integer(5), new java.lang.Integer(1)).MarshallMessageUTF8(reply);
		}

		/// <summary>
		/// The protocol's ErrorId for a failure: expired-credentials, failed-credentials,
		/// bad-request (a request that cannot be read) or unspecified.
		/// </summary>
		private static string errorId(java.lang.Exception e)
		{
			if (e is PasswordExpiredException || (e is AccessTokenInvalidException && ((AccessTokenInvalidException) e).getReason() == AccessTokenValidationResult.FAILED_SECRET_EXPIRED))
			{
				return "expired-credentials";
			}
			if (e is AccessTokenException)
			{
				return "failed-credentials";
			}
			if (e is InvalidProtocolException || e is java.lang.IllegalArgumentException)
			{
				return "bad-request";
			}
			return "unspecified";
		}
	}
}
