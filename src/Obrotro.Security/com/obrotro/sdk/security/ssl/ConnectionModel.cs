/*
 * Wraps the .NET SDK connection model that the SSL socket passes to the .NET factory. It defaults
 * to all cipher suites, all protocols and best-effort revocation checking. The common name is set
 * separately, either here or by SocketFactory.createSslSocket from the host name.
 */
using com.obrotro.sslsdk.dotnet;

#pragma warning disable 1591

namespace com.obrotro.sdk.security.ssl
{
	public partial class ConnectionModel : System.ICloneable
	{
		private com.obrotro.sslsdk.dotnet.ConnectionModel inner;
		
		public ConnectionModel()
		{
			inner = null;
			
			inner = new com.obrotro.sslsdk.dotnet.ConnectionModel();
			inner.CipherSuites = com.obrotro.sslsdk.dotnet.ConnectionModel.ALLOWED_CIPHERSUITES_ALL;
			inner.RevocationPolicy = com.obrotro.sslsdk.dotnet.ConnectionModel.RevocationPolicyTypes.BEST_EFFORT;
			inner.AllowedProtocols = com.obrotro.sslsdk.dotnet.ConnectionModel.ALLOWED_PROTOCOLS_ALL;

			return;
		}
		
		public ConnectionModel(System.String commonName):this()
		{
			setCommonName(commonName);
			
			return ;
		}
		
		public virtual com.obrotro.sslsdk.dotnet.ConnectionModel getDotNetConnectionModel()
		{
			return inner;
		}
		
		public virtual void  setCommonName(System.String commonName)
		{
			inner.Commonname = commonName;
			return ;
		}

		public  override System.String ToString()
		{
			return inner.ToString();
		}
		
		public  override bool Equals(System.Object other)
		{
			bool result;
			
			if (other is ConnectionModel)
			{
				ConnectionModel model = (ConnectionModel) other;
				
				// Two models are equal when the string forms of the cipher suites, allowed
				// protocols, revocation policy and common name all match.
				result = inner.CipherSuites.ToString().Equals(model.inner.CipherSuites.ToString())
					&& inner.AllowedProtocols.ToString().Equals(model.inner.AllowedProtocols.ToString())
					&& inner.RevocationPolicy.ToString().Equals(model.inner.RevocationPolicy.ToString())
			        && inner.Commonname.ToString().Equals(model.inner.Commonname.ToString());
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		public override int GetHashCode()
		{
			// The hash XORs the same four string hashes that Equals compares, so equal models
			// always hash alike.
			int result = inner.CipherSuites.ToString().GetHashCode() ^ inner.AllowedProtocols.ToString().GetHashCode() ^
				inner.RevocationPolicy.ToString().GetHashCode() ^ inner.Commonname.ToString().GetHashCode();
			return result;
		}
	}
}
