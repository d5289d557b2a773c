using System;

namespace com.obrotro.wing.core.clientproxyprovider
{
	using com.obrotro.wing;
	using com.obrotro.wing.core;
	using java.util;

	/// <summary>
	/// Transformer that layers over a source provider and decorates each resource's launch behavior
	/// with a CPPLaunch. It adds no resources of its own and drops none.
	/// </summary>
	public class ClientProxyProvider : Transformer
	{
		private const string DESCRIPTION = "Client-side Proxy Transformer";

        private Provider provider;
        private com.obrotro.wing.config.ClientProxyPolicy policy;
        private com.obrotro.wing.config.GlobalConfiguration globalConf;

		/// <param name="p">Map with source provider</param>
		/// <param name="cpp">Client-side proxy policy</param>
		/// <param name="gc">Global configuration</param>
		public ClientProxyProvider(Provider p, com.obrotro.wing.config.ClientProxyPolicy cpp, com.obrotro.wing.config.GlobalConfiguration gc)
		{
            // All three are required, because every CPPLaunch built in findResources is handed the
            // policy and configuration and rejects nulls itself.
            if (p == null || cpp == null || gc == null)
                throw new java.lang.IllegalArgumentException("ClientProxyProvider: Argument cannot be null");
            this.provider = p;
            this.policy = cpp;
            this.globalConf = gc;
		}

		/*
		* method findResources
		* @param env The user envirnment, non-null
		* @parma query the query that caller is interested in, non-null.
		* The query is passed onto the source provider that is nested in this one,
		* and the launch behavior of each returned resource is wrapped in a CPPLaunch.
		*/
        /// <exception cref="AccessTokenException"></exception>
        /// <exception cref="SourceIOException"></exception>
        public virtual QueryResult findResources(Query query, Context env)
		{
			// The source provider's result is returned as the same object, with only its
			// resources' launch behaviors replaced in place.
			QueryResult ret = provider.findResources(query, env);
			for (int i = 0; i < ret.getResources().Length; i++)
			{
				Resource res = ret.getResources()[i];
				// Resources without this behavior return null here and are left untouched. Any
				// behavior stored under this key must be an MPSLaunch, or the cast throws.
				com.obrotro.wing.core.mpssource.MPSLaunch plugin = (com.obrotro.wing.core.mpssource.MPSLaunch) res.getBehavior("Obrotro.MPS.Launch");
				if (plugin != null)
				{
                    // Each call wraps whatever is currently stored, so running a resource through
                    // this transformer twice nests one CPPLaunch inside another.
                    res.setBehavior("Obrotro.MPS.Launch", new CPPLaunch(plugin, policy, globalConf));
				}
			}
			return ret;
		}

		/**
		 * @return Nested component representing this component in the transformation layering.
		 */
		public virtual Provider getSource()
		{
            return this.provider;
		}

		/**
		 * @param value Nested component representing this component in the transformation layering.
		 */
		public virtual void setSource(Provider value)
		{
			// The source may be swapped after construction but never cleared, since findResources
			// and getChildComponents use it without a check.
			if (value == null)
			{
                throw new java.lang.IllegalArgumentException("Source provider must be non-null");
			}
            this.provider = value;
		}

		/**
		 * Returns a short user-friendly description of this component.
		 * @return short user-friendly description of this component.
		 */
		public virtual String getComponentDescription()
		{
            return ClientProxyProvider.DESCRIPTION;
		}

		/**
		 * Returns the major component of the version of this component.
		 * For example, if the version is 3.2.1, this would return 3.
		 * @return major component of the version of this component.
		 */
		public virtual int getComponentVersionMajor()
		{
            return 3;
		}

		/**
		 * Returns a minor component of the version of this component.
		 * For example, if the version is 3.2.1, this would return 2.
		 * @return minor component of the version of this component.
		 */
		public virtual int getComponentVersionMinor()
		{
            return 1;
		}

		/**
		 * Returns the revision component of the version of this component.
		 * For example, if the version is 3.2.1, this would return 1.
		 * @return revision component of the version of this component.
		 */
		public virtual long getComponentRevision()
		{
            return 0L;
		}

		/**
		 * Returns the vendor of this component.
		 * @return the vendor of this component.
		 */
		public virtual String getComponentVendor()
		{
            return "Northwind Labs";
		}

		/// <summary>
		/// The nested source is the only child, which keeps the layering visible to whatever walks
		/// the component tree.
		/// </summary>
		public virtual Component[] getChildComponents()
		{
            Component[] ret = new Component[1];
            ret[0] = this.provider;
            return ret;
		}

		/**
		 * Releases all resources associated with this object.  Components will be
		 * explicitly disposed of when they are no longer needed.
		 */
		public virtual void dispose()
		{
		}
	}
}
