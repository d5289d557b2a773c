/*
 * Decorates a source provider so that query results carry bandwidth-aware launch behavior.
 * findResources passes the query to the source. It then swaps each resource's MPS launch behavior
 * for a BCPLaunch wrapping it, which applies the user's bandwidth profile at launch time. The
 * source must be non-null from construction on, and it is reported as the only child component.
 */
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using java.io;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.types;

namespace com.obrotro.wing.core.bandwidthcontrolprovider
{
	[JavaInterfaces("1;com/obrotro/wing/core/Transformer;")]
	public class BandwidthControlProvider : Transformer
	{
		private const string DESCRIPTION = "Bandwidth Control Transformer";

		// transformer source
		private Provider provider;

		public BandwidthControlProvider(Provider p)
		{
			if (p == null)
			{
				throw new IllegalArgumentException("BandwidthControlProvider: Argument cannot be null");
			}
			this.provider = p;
		}

		// Begin Provider-to-Transformer decorated-operations
		  [JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/SourceIOException;")]
		public virtual QueryResult findResources(Query query, Context env)
		{
			QueryResult qr = provider.findResources(query, env);
			// A null result is returned unchanged. Resources without the launch behavior keep
			// their behaviors as they are.
			if (qr != null)
			{
				for (int ctr = 0; ctr < qr.getResources().Length; ctr++)
				{
					Resource res = qr.getResources()[ctr];
					// Any behavior stored under this key must be an MPSLaunch, or the cast throws.
					MPSLaunch launch = (MPSLaunch)res.getBehavior("Obrotro.MPS.Launch");
					if (launch != null)
					{
						// The wrapper replaces the entry on the same resource object, so the
						// caller receives the altered resources inside the returned result.
						res.setBehavior("Obrotro.MPS.Launch", new BCPLaunch(launch));
					}
				}
			}

			return qr;
		}

		public virtual Provider getSource()
		{
			return provider;
		}

		public virtual void setSource(Provider value)
		{
			// Rejecting null keeps findResources and getChildComponents from working with a
			// missing source.
			if (value == null)
			{
				throw new IllegalArgumentException("Source provider must be non-null");
			}
			this.provider = value;
		}


		/* Component interface methods */
		public virtual string getComponentDescription()
		{
			return DESCRIPTION;
		}

		public virtual int getComponentVersionMajor()
		{
			return 3;
		}

		public virtual int getComponentVersionMinor()
		{
			return 1;
		}

		public virtual long getComponentRevision()
		{
			return 0;
		}

		public virtual string getComponentVendor()
		{
			return "Obrotro Systems Inc.";
		}

		public virtual Component[] getChildComponents()
		{
			int count = 1;
			if (count >= 0) {
			}
			else {
				throw new NegativeArraySizeException();
			}
			Component[] components = new Component[count];
			// The source provider fills the single slot as the only child.
			components[0] = provider;

			return components;
		}

		public virtual void dispose()
		{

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
