/*
 * Builds bandwidth control transformers for a given source provider. Each call creates a new
 * BandwidthControlProvider wrapping that source, with no shared state between the results.
 */
using java.util;
using com.ms.vjsharp.cor;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.types;

namespace com.obrotro.wing.core.bandwidthcontrolprovider
{
	[JavaInterfaces("1;com/obrotro/wing/core/TransformerFactory;")]
	public class BandwidthControlProviderFactory : TransformerFactory
	{
		public BandwidthControlProviderFactory()
		{
		}

		public virtual Transformer createTransformer(StaticEnvironmentAdaptor staticEnv,
			Provider source, GlobalConfiguration globalConfig, Map @params)
		{
			// The static environment, global configuration and parameters are not used. A null
			// source makes the constructor throw IllegalArgumentException.
			return new BandwidthControlProvider(source);
		}

		#region Java to C# Stubs
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		#endregion
	}
}
