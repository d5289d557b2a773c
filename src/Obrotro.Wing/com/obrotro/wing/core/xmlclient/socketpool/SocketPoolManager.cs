using System;
using System.Threading;
using com.obrotro.wing.util;
using java.lang;
using java.util;
using java.io;
using com.obrotro.wi.util;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	///<summary>
    /// The SocketPoolManager manages the pool by monitoring the performance of the pool
	/// It manages a thread which moinitors the performance of the pool,
	/// it measures the ratio of sockets being returned from the client to those put out. 
	/// It also ensures that the number of sockets fall within the minimum limits
	/// and increases to the maximum limit if required.
	///</summary>
	public class SocketPoolManager : java.lang.Runnable
	{
		/// <summary>
		/// Good logic deserves some constants!
		/// </summary>
		private const double acceptableRange = 0.05;
    
		/// <summary>
		/// The ratio of used/total sockets at which the pool is adjusted to.
		/// </summary>
		private const double requiredRatio = 0.7;

		/// <summary>
		/// Action after count
		/// </summary>
		private const int actionCount = 10;

		/// <summary>
		/// Time to wait between checks
		/// </summary>
		private const long waitTime = 5000;
    
		/// <summary>
		/// the thread doing all the work in the pool system
		/// </summary>
		private java.lang.Thread scythe = null;
    
		///<summary>
		/// flag for thread to self terminate
		///</summary>
		private bool shutdown = false;
		    
		///<summary>
		/// flag to denote this pool has not been disposed of
		///</summary>
		private bool living = true;
    		
		///<summary>
		/// the records of socket usage, key is SocketKey for lookups in the
      	/// ready and out tables. Value is a socket pool statistics record
      	/// of records.
		///</summary>
		private java.util.Hashtable records = new java.util.Hashtable();
    
		///<summary>
		/// the referring pool
		///</summary>
		private SocketPool socketPool = null;

		/// <summary>
		/// Whether to include the socket pool event in the tracing
		/// </summary>
		static readonly bool SOCKET_POOL_TRACING_ENABLED;
    
		///<summary>
		/// create the (separate) thread the manager monitors itself in
		///</summary>
		public SocketPoolManager(SocketPool socketPool)
		{
			trace("ctor: " + ToString());
			this.socketPool = socketPool;
			// Daemon thread so a pool left undisposed does not keep the process running.
			this.scythe = new java.lang.Thread(this, "SocketPool Manager");
			this.scythe.setDaemon(true);
			this.scythe.start();
		}

		///<summary> This thread monitors the socket usage and allocates more
		/// sockets for the pool if nesc. When it gets the kill order this thread
      	/// will destroy all sockets taking out any memory persistance
		///</summary>		
		public virtual void run()
		{
			trace("starting thread: " + ToString());
			try
			{
				// this thread should persist for the life of the pool
				while (! (shutdown))
				{
					// pass through the pool and adjust according to traffic
					java.util.Enumeration k2 = records.keys();
					while (k2.hasMoreElements())
					{
						SocketKey key = (SocketKey) k2.nextElement();
						SocketPoolRecord record = (SocketPoolRecord) records.get(key);
						if (record == null)
							continue;
			
						record.passCount ++;

						trace("Checking record for " + key);
						trace("Sockets in pool: " + record.pooled);
						trace("Sockets in use: " + record.@out);

						// if for some reason we've fallen below minimum, grow
						// to minimum level
						if (record.pooled < socketPool.minimumPool)
						{
							trace("Pool dropped below minimum, growing by " + (socketPool.minimumPool - record.pooled));
							socketPool.grow(key, socketPool.minimumPool - record.pooled);
						}

						// base the metrics per key/host, store the acc. result in the record
						double usage = record.pooled + record.@out;
						// ensure we don't have a NaN or divide by zero error
						if (usage > 0)
						{
							trace("Storing averages " + ((record.@out / usage)) + "=" + record.@out + ":" + usage);
							record.accum_ratio += ((record.@out / usage));
							record.accum_out += record.@out;
						}
						
						// reached the action count and adjust if necessary 
						if (record.passCount % actionCount == 0)
						{
							trace("Action count reached");
							trace("Average out: " + (double) record.accum_out / (double) record.passCount);

							double achievedRatio = (double) record.accum_ratio / record.passCount;
							double outaverage = (double) record.accum_out / (double) record.passCount;
													
							// Target total is average out divided by 0.7; e.g. average out 7 gives
							// a target of 10, and with 8 total the change is 2.
							double changeRequired = outaverage/requiredRatio;
							int changeVariance =  0;
							if (changeRequired > usage) {
								// intValue truncates the difference towards zero, so fractional
								// changes below 1 cause no resize.
								changeVariance = new java.lang.Double(changeRequired - usage).intValue();
							// we have more pooled sockets than used
							} else {
								changeVariance = new java.lang.Double(usage - changeRequired).intValue();
							}
							trace("Ratio is " + achievedRatio + " required is " + requiredRatio + " change is " + changeVariance);
													
							// if had high demand (compaired to pooled) grow delta for next time
							if (achievedRatio - acceptableRange > requiredRatio)
							{
								socketPool.grow(key, (int) changeVariance);
							}
							// if had low demand (compaired to pooled) shrink delta for next time
							else if (achievedRatio + acceptableRange < requiredRatio && record.pooled > socketPool.minimumPool)
							{
								// never go below the floor!
								if (changeVariance > (record.pooled - socketPool.minimumPool)) {
									changeVariance = record.pooled - socketPool.minimumPool;
								}
								socketPool.shrink(key, (int) changeVariance);
							}
													
							// reset accumulators
							record.accum_out = 0;
							record.accum_ratio = 0;
							record.passCount = 0;
						}
					}
					// sleep before rechecking so we don't 
					// spin CPU cycles
					try 
					{
						java.lang.Thread.sleep(waitTime);
					}
					catch (InterruptedException ie) 
					{
						trace("run: Swallowing InterruptedException=", ie);
						// ignore
					}
				}
			}
			finally
			{
				// kill all the sockets left in the pool and forget
				// all the records
				shutdown = true;
				java.util.Enumeration k1 = records.keys();
				while (k1.hasMoreElements())
				{
					SocketKey key = (SocketKey) k1.nextElement();
					SocketPoolRecord record = (SocketPoolRecord) records.get(key);
					if (record == null)
						continue;
					// Only ready sockets are closed; checked-out sockets remain open with their
					// callers.
					socketPool.shrink(key, record.pooled);
				}
				trace("ended thread: " + ToString());
			}
		}

		///<summary>
		/// called by the actions of SocketPool to record usage demands
		///</summary>
		public virtual void recordOut(SocketKey key, int number)
		{
			alive(); // confirm not disposed
			if (null==key) {
				throw new java.lang.IllegalArgumentException("key cannot be null");
			}

			// lazily create a record
			SocketPoolRecord record = (SocketPoolRecord) records.get(key);
			if (null==record) 
			{
				record = new SocketPoolRecord();
				records.put(key, record);
			}
			
			// Negative numbers record returns; counts are not checked against going below zero.
			record.@out += number;

			trace("recordOut: " + number + " sockets added to in use list for " + key);
		}

		///<summary>
		/// called by the actions of SocketPool to record demand for pool size
		///</summary>
		public virtual void recordPooled(SocketKey key, int number)
		{
			alive(); // check not disposed
			if (null==key) {
				throw new java.lang.IllegalArgumentException("key cannot be null");
			}

			// lazily create a record
			SocketPoolRecord record = (SocketPoolRecord) records.get(key);
			if (null==record) 
			{
				record = new SocketPoolRecord();
				records.put(key, record);
			}
			
			record.pooled += number;

			trace("recordPooled: " + number + " sockets added to pooled list for " + key);
		}

		/// <summary>
		/// Passes a trace message to the trace module when enabled.
		/// </summary>
		/// <param name="message"></param>
		private void trace(String message) {
			Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, java.lang.Class.FromType(typeof(SocketPoolManager)), message);
		}
        
		/// <summary>
		/// Traces a message including an extra object that does not have 'toString' called
		/// on it unless tracing is enabled.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="extra"></param>
		private void trace(String message, Object extra) {
			Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, java.lang.Class.FromType(typeof(SocketPoolManager)), message, extra);
		}

		///<summary> Prepare for final dispose </summary>		
		public virtual void dispose()
		{
			trace("dispose: " + ToString());
			if (isAlive())
			{
				//mark for death
				this.shutdown = true;
				// wait for thread to death
				try 
				{
					// Waits for the thread's final shrink, so disposal can take up to one sleep
					// interval of 5000 ms.
					this.scythe.join();
				}
				catch (java.lang.InterruptedException ie) 
				{
					// ignore
				}
				// Marked dead only after the thread ends, because its final shrink still calls
				// recordPooled, which requires alive.
				this.living = false;
			}
		}

		///<summary>
		/// Whether this manager has not been disposed of
		///</summary>
		private bool isAlive()
		{
			return this.living;
		}

		///<summary> Verify that pool has not been disposed in a constraint check for methods</summary>
		private void alive()
		{
			if (! (this.isAlive()))
				throw new java.lang.IllegalStateException("SocketPoolManager used after disposal");
		}

		///<summary>
		/// For identifying records during tracing
		///</summary>
		public override System.String ToString()
		{
			return "SocketPoolManager(" + com.ms.vjsharp.lang.ObjectImpl.hashCode(this) + ")";
		}


		public virtual Object MemberwiseClone()
		{
			Object clone = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		static SocketPoolManager()
		{
			SOCKET_POOL_TRACING_ENABLED = Trace.isTypeEnabled("SOCKET_POOL");
		}
	}
}
