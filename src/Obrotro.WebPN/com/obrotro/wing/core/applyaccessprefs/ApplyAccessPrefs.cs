namespace com.obrotro.wing.core.applyaccessprefs
{
	using com.obrotro.wing.core.mpssource;
	
	/// <summary>
	/// Transformer that passes queries to the underlying provider and wraps each resource's launch
	/// behaviour so access preferences apply at launch.
	/// </summary>
	public class ApplyAccessPrefs : Transformer
	{
		public Provider provider;

		public ApplyAccessPrefs(Provider provider)
		{
			if (provider == null)
			{
				throw new java.lang.IllegalArgumentException("ApplyAccessPrefs: Argument cannot be null");
			}

			this.provider = provider;
		}

		/// <summary>
		/// Query the Source component.
		/// </summary>
		/// <param name="query"> the query input
		/// </param>
		/// <param name="env"> information about the environment our caller expects
		/// us to run in
		/// </param>
		/// <returns> the query result
		/// </returns>
		/// <exception cref="SourceIOException">
		///           if there is an error querying the underlying data source </exception>
		/// <exception cref="AccessTokenException">
		///            if the given access method is not available in this
		///            environment </exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/SourceIOException;")]
		public virtual QueryResult findResources(Query query, Context env)
		{
			// The provider's result is changed in place and returned, not copied.
			QueryResult qr = provider.findResources(query, env);
			
			// getResources() is re-read on every pass, so it must return the same array each time.
			for (int i = 0; i < qr.getResources().Length; i++)
			{
				Resource tmpresource = qr.getResources()[i];
				com.obrotro.wing.core.mpssource.MPSLaunch res = (com.obrotro.wing.core.mpssource.MPSLaunch) tmpresource.getBehavior("Obrotro.MPS.Launch");
				// Resources without this behaviour are left alone; each one found is wrapped once
				// per query result.
				if (res != null)
				{
					tmpresource.setBehavior("Obrotro.MPS.Launch", new AAPLaunch(res));
				}
			}
			
			return qr;
		}

		public virtual Provider getSource()
		{
			return provider;
		}

		/// <summary>
		/// Null is rejected here as in the constructor, so provider is never null.
		/// </summary>
		public virtual void setSource(Provider value)
		{
			if (value == null)
			{
				throw new java.lang.IllegalArgumentException("Source provider must be non-null");
			}

			provider = value;
		}

		public virtual string getComponentDescription()
		{
			return "Obrotro Access Preferences Transformer";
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
			return 0L;
		}

		public virtual string getComponentVendor()
		{
			return "Obrotro Systems Inc.";
		}

		/// <summary>
		/// The single child is the wrapped provider.
		/// </summary>
		public virtual com.obrotro.wing.Component[] getChildComponents()
		{
			com.obrotro.wing.Component[] result = new com.obrotro.wing.Component[1];
			result[0] = provider;
			
			return result;
		}

		public virtual void dispose()
		{
		}
	}
}
