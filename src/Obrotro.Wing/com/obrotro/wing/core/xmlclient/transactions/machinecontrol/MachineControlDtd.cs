/*
 * Holds the MachineControl protocol version and the error id strings its responses carry; each id
 * matches a key that ErrorResponsePacket maps to a TransactionStatusException error id.
 */
using System;

namespace com.obrotro.wing.core.xmlclient.transactions.machinecontrol
{
	/// <summary>
	/// MachineControlDtd - constants
	/// </summary>
	public class MachineControlDtd
	{
		/// <summary>
		/// Version 1.0, the same numbers getProtocolMarshaller passes as literals.
		/// </summary>
		public const int currentVersionMajor = 1;
		public const int currentVersionMinor = 0;

		public const String ErrorId_access_denied = "access-denied";
		public const String ErrorId_in_maintenance_mode = "in-maintenance-mode";
		public const String ErrorId_no_machine = "no-machine";
		public const String ErrorId_not_found = "not-found";
		public const String ErrorId_not_permitted = "not-permitted";
		public const String ErrorId_not_supported = "not-supported";
		public const String ErrorId_operation_in_progress = "operation-in-progress";
		public const String ErrorId_timed_out = "timed-out";

		public MachineControlDtd()
		{
		}
	}
}
