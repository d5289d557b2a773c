/*
 * Holds the RADE protocol version, 1.0, from which RadeProtocolTransaction builds its marshaller.
 */
namespace com.obrotro.wing.core.xmlclient.transactions.rade {
	public class RadeDtd {

		public const int currentRadeVersionMajor = 1;
		public const int currentRadeVersionMinor = 0;

	}

}
