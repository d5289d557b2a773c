#pragma warning disable 1591

namespace com.obrotro.sdk.security.ssl
{
	public partial class ConnectionModel
	{
		/// <summary>
		/// The copy has a toolkit model of its own with the same four settings, so setting the
		/// copy's common name leaves this model alone.
		/// </summary>
		public virtual System.Object Clone()
		{
			ConnectionModel copy = new ConnectionModel();
			copy.inner.CipherSuites = inner.CipherSuites;
			copy.inner.AllowedProtocols = inner.AllowedProtocols;
			copy.inner.RevocationPolicy = inner.RevocationPolicy;
			copy.inner.Commonname = inner.Commonname;
			return copy;
		}
	}
}
