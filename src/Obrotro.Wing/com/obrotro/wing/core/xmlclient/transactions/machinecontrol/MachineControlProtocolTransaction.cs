/*
 * Serves as the base for MachineControl request/response transactions. The constructor takes every
 * connection setting from the given MPSService's connection config and hands it to
 * ParsedTransaction, along with the plain and integrated script paths. Subclasses get the version
 * 1.0 marshaller. On error responses, they also get an error info that carries the response's
 * ErrorValue type and value when one is present.
 */
using System;

using com.obrotro.xml.rt;
using com.obrotro.xml.MachineControlProtocol;

using com.obrotro.wing.core.xmlclient.transactions;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wi.util;

namespace com.obrotro.wing.core.xmlclient.transactions.machinecontrol
{
	/// <summary>
	/// Base class for all MachineControlProtocol request/response transactions.
	/// </summary>
	/// <remarks>
	/// 	<para>
	/// Machine Control Protocol Transaction
	/// </para>
	/// </remarks>
	public abstract class MachineControlProtocolTransaction : ParsedTransaction
	{
		public const String EXTENSION_NAME = "ctxmcp.dll";
		public static readonly String EXTENSION_PATH = "/scripts/" + EXTENSION_NAME;
		/// <summary>
		/// For example, this yields "/Obrotro/IntegratedServices/scripts/ctxmcp.dll", which is
		/// used when integrated authentication is on.
		/// </summary>
		public static readonly String INTEGRATED_EXTENSION_PATH = "/Obrotro/IntegratedServices" + EXTENSION_PATH;

		private const String ERROR_VALUE = "ErrorValue";

		private MPSService mpsService = null;

		/// <summary>
		/// The config host is passed twice, as the server and as the SSL relay server, with the
		/// relay port taken from the config; mpsService must be non-null because it is dereferenced
		/// before the field is set.
		/// </summary>
		public MachineControlProtocolTransaction(IOConfig ioConfig, MPSService mpsService) : 
			base(ioConfig,
			mpsService.getConnectionConfig().getTransport().ToString(),
			mpsService.getConnectionConfig().getAddress().getHost(),
			mpsService.getConnectionConfig().getAddress().getPort(),
			EXTENSION_PATH,
			INTEGRATED_EXTENSION_PATH,
			mpsService.getConnectionConfig().getIntegratedAuthentication(),
			mpsService.getConnectionConfig().getAddress().getHost(),
			mpsService.getConnectionConfig().getSSLRelayPort())
		{
			this.mpsService = mpsService;
		}

		public override XmlMarshall getProtocolMarshaller()
		{
			return new MachineControlProtocolMarshaller(new java.lang.Integer(1), new java.lang.Integer(0));
		}

		public virtual MPSService getMPSService()
		{
			return this.mpsService;
		}

		public override XmlServiceErrorInfo createErrorInfoFromResponse(XmlMessage response)
		{
			XmlServiceErrorInfo errorInfo = base.createErrorInfoFromResponse(response);
			// A response with no ErrorValue field object, or with an object of another type,
			// leaves the base error info unchanged.
			Object o = response.getObjectField(ERROR_VALUE);
			if(o is ErrorValue) 
			{
				ErrorValue details = (ErrorValue) o;
				errorInfo.setInternalErrorType(details.type);
				errorInfo.setInternalErrorValue(details.errorValue);
			}
			return errorInfo;
		}
	}
}
