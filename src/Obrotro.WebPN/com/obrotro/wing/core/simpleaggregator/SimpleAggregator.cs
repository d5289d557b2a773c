namespace com.obrotro.wing.core.simpleaggregator
{
	
	/// <summary> A simple class that passes all queries to every source passed to it and aggregates the results.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wing/core/Aggregator;")]
	public class SimpleAggregator : com.obrotro.wing.core.Aggregator
	{
		
		private const System.String DESCRIPTION = "Simple Aggregator";
		
		private const int VERSION_MAJOR = 3;
		private const int VERSION_MINOR = 1;
		private const long VERSION_REVISION = 0L;
		private const System.String VENDOR_STRING = "Obrotro Systems Inc.";
		
		private java.util.List providers;
		//A list of all sources of information
		
		private const int PrimaryFarm = 0;
		
		private com.obrotro.wing.types.MultiFarmAuthMode mfAuthenticationMode = null;
		
		public SimpleAggregator(java.util.List providers)
		{
			// A null list is rejected here so that the query loop never has to check it. An empty
			// list is accepted, but every query on it then fails with "No providers returned a
			// result".
			if (providers == null)
			{
				throw new java.lang.IllegalArgumentException("SimpleAggregator:SimpleAggregator providers param cannot be null");
			}
			this.providers = providers;
		}
		
		/// <seealso cref="Component.getSources">
		/// </seealso>
		public virtual java.util.List getSources()
		{
			return providers;
		}
		
		/// <seealso cref="Aggregator.findResources">
		/// </seealso>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/SourceIOException;")]
		public virtual com.obrotro.wing.core.QueryResult findResources(com.obrotro.wing.core.Query query, com.obrotro.wing.core.Context env)
		{
			java.util.Iterator it = providers.iterator();
			java.util.Set providingResources = new java.util.HashSet();
			java.util.ArrayList allResources = new java.util.ArrayList();
			
			
			//If we temporarily don't return a result from one source.
			//but we have other sources who do give us results, we will mask the fact
			//that the source IO Exception occurred!
			com.obrotro.wing.SourceIOException temporaryIException = null;
			com.obrotro.wing.core.QueryStatus queryStatus = null;
			bool noResults = true;
			// This is the position of the provider in the list. Position 0 is the primary farm in
			// PRIMARY sign-in mode, so the list order matters.
			int farmNo = 0;
			while (it.hasNext())
			{
				com.obrotro.wing.core.Provider currentProvider = (com.obrotro.wing.core.Provider) it.next();
				
				// A sign-in failure that is tolerated leaves FULL here. It still takes part in the
				// status merge, but it does not clear noResults.
				com.obrotro.wing.core.QueryStatus thisQueryStatus = com.obrotro.wing.core.QueryStatus.FULL;
				try
				{
					com.obrotro.wing.core.QueryResult results = currentProvider.findResources(query, env);
					
					for (int i = 0;i < results.getResources().Length; i++)
					{
						// The set's add returns false for a resource already seen, judged by the
						// resource's equals and hashCode. The first farm's copy is kept, and
						// results keep farm order.
						bool added = providingResources.add(results.getResources()[i]);
						if (added == true)
						{
							allResources.add(results.getResources()[i]);
						}
					}
					
					thisQueryStatus = results.getStatus();
					noResults = false;
				}
				catch (com.obrotro.wing.SourceIOException ioe)
				{
					//Try the next one..
					
					if (temporaryIException == null)
					{
						// Only the first temporary failure is kept. It becomes the cause if no
						// farm answers at all.
						temporaryIException = ioe;
					}
					
					thisQueryStatus = com.obrotro.wing.core.QueryStatus.PARTIAL_TEMPORARY;
				}
				catch (com.obrotro.wing.AccessTokenException)
				{
					//In ANY mode, and for farms other than the primary one in PRIMARY mode,
					//the failure is ignored and the remaining farms are still queried
					if (!(mfAuthenticationMode == com.obrotro.wing.types.MultiFarmAuthMode.ANY || (mfAuthenticationMode == com.obrotro.wing.types.MultiFarmAuthMode.PRIMARY && farmNo != PrimaryFarm)))
					{
						// Any other mode rethrows and stops the whole query. This includes a null
						// mode, which matches neither ANY nor PRIMARY. It also rethrows for the
						// primary farm in PRIMARY mode.
						throw;
					}
				}
				
				// The first farm seeds the status. After that, only a more significant status
				// replaces it, so a PARTIAL_TEMPORARY from one farm outranks FULL from the others
				// when it has higher precedence.
				if ((queryStatus == null) || thisQueryStatus.isHigherPrecedenceThan(queryStatus))
				{
					queryStatus = thisQueryStatus;
				}
				
				farmNo++;
			}
			
			com.obrotro.wing.util.PerfTimer.record("SimpleAggregator(Complete)");
			
			// This is reached when no farm returned a result, for example when every farm failed
			// temporarily or had a tolerated sign-in failure. The cause is null if no temporary
			// failure occurred.
			if (noResults || (queryStatus == null))
			{
				throw new com.obrotro.wing.SourceIOException("No providers returned a result", temporaryIException);
			}
			
			return new com.obrotro.wing.core.QueryResult((com.obrotro.wing.core.Resource[])(System.Object[])allResources.toArray((System.Object[])new com.obrotro.wing.core.Resource[0]), queryStatus);
		}
		
		
		/// <seealso cref="Component.getDescription">
		/// </seealso>
		public virtual System.String getComponentDescription()
		{
			return DESCRIPTION;
		}
		
		/// <seealso cref="Component.getVersionMajor">
		/// </seealso>
		public virtual int getComponentVersionMajor()
		{
			return VERSION_MAJOR;
		}
		
		/// <seealso cref="Component.getVersionMinor">
		/// </seealso>
		public virtual int getComponentVersionMinor()
		{
			return VERSION_MINOR;
		}
		
		/// <seealso cref="Component.getRevision">
		/// </seealso>
		public virtual long getComponentRevision()
		{
			return VERSION_REVISION;
		}
		
		/// <seealso cref="Component.getVendor">
		/// </seealso>
		public virtual System.String getComponentVendor()
		{
			return VENDOR_STRING;
		}
		
		/// <seealso cref="Component.getChildComponents">
		/// </seealso>
		public virtual com.obrotro.wing.Component[] getChildComponents()
		{
			// The caller receives a new array, so changing it leaves the provider list untouched.
			return (com.obrotro.wing.core.Provider[]) (System.Object[]) providers.toArray((System.Object[]) new com.obrotro.wing.core.Provider[0]);
		}
		
		/// <seealso cref="Component.dispose">
		/// </seealso>
		public virtual void  dispose()
		{
			;
		}
		
		public virtual com.obrotro.wing.types.MultiFarmAuthMode getMultiFarmAuthenticationMode()
		{
			return this.mfAuthenticationMode;
		}
		
		public virtual void  setMultiFarmAuthenticationMode(com.obrotro.wing.types.MultiFarmAuthMode mfAuthMode)
		{
			this.mfAuthenticationMode = mfAuthMode;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this); return (System.Object) base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
