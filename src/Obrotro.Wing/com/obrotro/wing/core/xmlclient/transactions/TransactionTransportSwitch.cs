/*
 * Picks the transport for XML client transactions from process-wide static state; the socket
 * permission check is done once, and a stored override skips all other checks.
 */
namespace com.obrotro.wing.core.xmlclient.transactions
{
	using System;
	using System.Net.Sockets;
	using com.ms.vjsharp.cor;

	/// <summary>
	/// A transport set through setTransactionTransport overrides the choice for every caller.
	/// Otherwise each call builds a new transport.
	/// </summary>
	public class TransactionTransportSwitch
	{
		private static TransactionTransport trTransport = null;
		/// <summary>
		/// Computed once when the class is first used, so later permission changes are not seen.
		/// </summary>
		private static System.Boolean hasSocketPermission = System.Security.SecurityManager.IsGranted(new System.Net.SocketPermission(System.Security.Permissions.PermissionState.Unrestricted));
		private static System.Boolean overrideSocketPermissionDetection = false;

		public static void  setTransactionTransport(TransactionTransport transactonTransport)
		{
			// Passing null goes back to building a new transport on each call.
			TransactionTransportSwitch.trTransport = transactonTransport;
		}

		public static TransactionTransport getTransactionTransport(System.Boolean useDotNetHttp)
		{
			if (trTransport == null)
			{
				// The useDotNetHttp flag wins over the permission check; without it, a missing
				// socket permission falls back to DotNetTransactionTransport(false).
				if (useDotNetHttp)
				{
					return new DotNetTransactionTransport(true);
				}
				else if (!hasSocketPermission && !overrideSocketPermissionDetection)
				{
					return new DotNetTransactionTransport(false);
				}
				else
				{
					return new CtxTransactionTransport();
				}
			}
			else
			{
				return trTransport;
			}
		}
	}
}
