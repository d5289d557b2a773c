using System;
using com.obrotro.xml.rt;
using com.obrotro.xml.AdminProtocol;
using com.obrotro.authentication.tokens;
using com.obrotro.wing.config;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;

namespace com.obrotro.wing.core.xmlclient.transactions.admin
{
	/// <summary>
	/// Asks a farm's XML service to change the password of the token's account. A refusal comes
	/// back as a TransactionStatusException with the service's error id (for example
	/// "ChangePasswordOldInvalid").
	/// </summary>
	public class ChangePasswordTransaction : ParsedTransaction
	{
		public const String EXTENSION_PATH = "/scripts/ctxadmin.dll";
		public static readonly String INTEGRATED_EXTENSION_PATH = "/Obrotro/IntegratedServices" + EXTENSION_PATH;

		private AccessToken accessToken;
		private String oldPassword;
		private String newPassword;

		public ChangePasswordTransaction(IOConfig ioConfig, AccessToken accessToken, String oldPassword, String newPassword, MPSConnectionConfig config)
			: base(ioConfig,
			config.getTransport().ToString(),
			config.getAddress().getHost(),
			config.getAddress().getPort(),
			EXTENSION_PATH,
			INTEGRATED_EXTENSION_PATH,
			config.getIntegratedAuthentication(),
			config.getAddress().getHost(),
			config.getSSLRelayPort())
		{
			this.accessToken = accessToken;
			this.oldPassword = oldPassword;
			this.newPassword = newPassword;
		}

		public override XmlMarshall getProtocolMarshaller()
		{
			return new AdminProtocolMarshaller(new java.lang.Integer(1), new java.lang.Integer(0));
		}

		/// <exception cref="WireException">if the reply is not an admin protocol reply</exception>
		/// <exception cref="TransactionStatusException">if the service refuses the change</exception>
		public override void TransactImpl()
		{
			RequestChangePassword request = new RequestChangePassword();
			if (!AccessTokenConverter.fillChangePasswordReq(accessToken, request))
			{
				throw new InternalException("InternalError");
			}
			request.OldPassword = oldPassword;
			request.NewPassword = newPassword;
			XmlMessage[] response = sendAndReceiveXmlMessage(request, accessToken);
			if (response[0] is ResponseChangePassword)
			{
				if (((ResponseChangePassword) response[0]).ErrorId != null)
				{
					handleResponseError(response[0]);
				}
			}
			else if (response[0] is ResponseError)
			{
				handleResponseError(response[0]);
			}
			else
			{
				throw new WireException("BadCharlotteSyntax");
			}
		}
	}
}
