using System;
using com.obrotro.wi.util;
using com.obrotro.wing;
using java.util;

namespace com.obrotro.wi.metrics
{
/// <summary>Simple performance metrics maintenance class
/// 
/// @since 4.1
/// </summary>
public class PerformanceMetrics
{
	/// <summary>The value for a metric that has not been found or set
	/// </summary>
	public const long INVALID_TIMING = - 1L;

	/// <summary>
	/// Timings named Start&lt;x&gt; and End&lt;x&gt; are treated as a pair by write and
	/// calculateDuration(string), which collapse them into one duration stored under &lt;x&gt;.
	/// </summary>
	public const System.String START_KEY_PREFIX = "Start";
	public const System.String END_KEY_PREFIX = "End";
	/// <summary>
	/// Every metric goes into this one ICA file section, so a key written by write must not collide
	/// with other values already in that section.
	/// </summary>
	public const System.String ICAFILE_SECTION = "_$_APPNAME_$_";
	
	/// <summary>
	/// Whether the "EUEM" trace is on, read once when the class is first used.
	/// </summary>
	private static readonly bool EUEM_TRACING_ENABLED = Trace.enabled("EUEM");
	
	/// <summary>A map of the recorded metrics
	/// </summary>
  private java.util.HashMap metrics;
	
	/// <summary>
	/// Starts at 1 in both constructors, and setSessionCount and decrementSessionCount keep it from
	/// going negative.
	/// </summary>
	private int sessionCount;
	
	public PerformanceMetrics()
	{
    metrics = new java.util.HashMap();
    sessionCount = 1;
  }
	
	public PerformanceMetrics(System.String initialTimingName)
	{
    metrics = new java.util.HashMap();
    sessionCount = 1;
    addMilliTiming(initialTimingName, java.lang.System.currentTimeMillis());
  }
	
	/// <summary>Gets the map of the recorded metrics
  /// </summary>
  private java.util.HashMap getMetrics()
	{
    return this.metrics;
  }
	
	/// <summary>Retrieves the value of a recorded metric
	/// </summary>
	/// <param name="timingName">The metric to retrieve
	/// </param>
	/// <returns> The value of the metric or INVALID_TIMING if it hasn't been recorded
  /// </returns>
  /// <seealso cref="#INVALID_TIMING">
  /// </seealso>
  public virtual long getTiming(System.String timingName)
	{
    // Locks are re-entrant, so calculateDuration and write can call this while already holding the
    // same lock.
    lock (this)
		{
      var value = INVALID_TIMING;
			
      if (isValidTimingName(timingName))
			{
        java.lang.Long timing = (java.lang.Long) this.metrics.get(timingName);
					
        if (isValidTiming(timing))
				{
          value = timing.longValue();
          trace("getTiming: [" + timingName + "=" + value + "]");
        }
      }
			
      return value;
    }
  }
	
	/// <summary>Adds all of the timings from one PerformanceMetrics object to another
	/// </summary>
	/// <param name="pm">The PerformanceMetrics to merge into this one
  /// </param>
  public virtual void addAll(PerformanceMetrics pm)
	{
    lock (this)
		{
      if (pm != null)
			{
        this.metrics.putAll(pm.getMetrics());
        trace("addAll: [mapsize=" + pm.getMetrics().size() + "]");
      }
    }
  }
	
	/// <summary>Adds a metric using the current system time
  /// </summary>
  /// <param name="timingName">The name/key of the metric
  /// </param>
  public virtual void  addTiming(System.String timingName)
	{
    addMilliTiming(timingName, java.lang.System.currentTimeMillis());
  }
	
	/// <summary>Adds a specific metric timing in milliseconds.
  /// </summary>
  /// <param name="timingName">The name/key of the metric
  /// </param>
  public virtual void  addMilliTiming(System.String timingName, long milliTiming)
	{
    lock (this)
		{
      // Negative values are silently ignored, so INVALID_TIMING (-1) can never be stored as a real
      // timing.
      if (isValidTimingName(timingName) && milliTiming >= 0L)
			{
        this.metrics.put(timingName, new java.lang.Long(milliTiming));
        trace("addMilliTiming: Added: [" + timingName + "=" + milliTiming + "]");
      }
    }
  }
	
	/// <summary>Adds a specific metric timing in ticks (10000 ticks == 1 millisecond).
  /// </summary>
  /// <param name="timingName">The name/key of the metric
  /// </param>
  public virtual void  addTickTiming(System.String timingName, long tickTiming)
	{
    // Integer division truncates. For example, 25,000 ticks becomes 2 ms, and a negative tick
    // value is dropped by addMilliTiming.
    addMilliTiming(timingName, tickTiming / TimeSpan.TicksPerMillisecond);
  }
	
	/// <summary>Calculates the difference in milliseconds between two previously recorded metrics
  /// </summary>
  /// <param name="timingName">The common name/key portion for the metric.
  /// 
	/// For example, a metric with a timingName of "transactionTime" will search for
  /// recorded metrics with the names of "StarttransactionTime" and "EndtransactionTime"
	/// and calculate the difference.
  /// </param>
  /// <returns>The calculated duration in milliseconds or INVALID_TIMING if a metric is missing
  /// or the values are not valid.
	/// </returns>
  public virtual long  calculateDuration(System.String timingName)
	{
    return this.calculateDuration(START_KEY_PREFIX + timingName, END_KEY_PREFIX + timingName);
  }
	
	/// <summary>Calculates the difference in milliseconds between two previously recorded metrics
  /// </summary>
  /// <param name="startTimingName">The first metric to retrieve
  /// </param>
  /// <param name="endTimingName">The second metric to retrieve
  /// </param>
  /// <returns> The calculated duration or INVALID_TIMING if a metric is missing or the values are not valid.
	///
	/// @see #INVALID_TIMING
	/// </returns>
  public virtual long calculateDuration(System.String startTimingName, System.String endTimingName)
	{
    lock (this)
		{
      trace("calculateDuration: [" + startTimingName + "=>" + endTimingName + "]");
			
      var duration = INVALID_TIMING;
			
      //Extract the component timing metrics
      var start = this.getTiming(startTimingName);
      var end = this.getTiming(endTimingName);
			
      //Calculate the duration
      duration = calculateDuration(start, end);
			
      return duration;
    }
  }
	
	/// <summary>Calculates the difference in milliseconds between two timings
  /// </summary>
  /// <param name="startTime">The first time value
  /// </param>
  /// <param name="endTime">The second time value
  /// </param>
  /// <returns> The calculated duration or INVALID_TIMING if the values are not valid.
	///
	/// @see #INVALID_TIMING
	/// </returns>
  public static long calculateDuration(long startTime, long endTime)
	{
    trace("calculateDuration: [" + endTime + "-" + startTime + "]");
		
    long duration = INVALID_TIMING;
		
    // An end earlier than the start counts as invalid rather than giving a negative duration. For
    // example, start 500 and end 200 return -1, while start 200 and end 500 return 300.
    if (startTime >= 0L && endTime >= 0L && endTime >= startTime)
		{
      duration = endTime - startTime;
      trace("calculateDuration: Duration: [" + duration + "]");
    }
		
    return duration;
  }
	
	/// <summary>Checks a timing Long object for validity.
  /// </summary>
  /// <param name="timingWrapper">The timing to check
  /// </param>
  /// <returns>True iff the timing is non-null and valid.
	/// </returns>
  private bool isValidTiming(java.lang.Long timingWrapper)
	{
    var valid = false;
		
    if (timingWrapper != null && timingWrapper.longValue() >= 0L)
    {
      valid = true;
    }
		
    trace("isValidTiming: [" + timingWrapper + "=" + (valid ? "true" : "false") + "]");
		
    return valid;
  }
	
	/// <summary>Checks a metric name for validity
  /// </summary>
  /// <param name="timingName">The timing name to check
  /// </param>
  /// <returns>True timing name is non-null and not empty, false otherwise.
	/// </returns>
  private bool isValidTimingName(System.String timingName)
	{
    var valid = false;
		
    if (timingName != null && (timingName.Length > 0))
    {
      valid = true;
    }
		
    trace("isValidTimingName: [" + timingName + "=" + (valid ? "true" : "false") + "]");
		
    return valid;
  }
	
	/// <summary>Writes the metrics to an ICAFile 
  /// </summary>
  /// <param name="icaFile">The ICAFile to write the metrics to
  /// </param>
  public virtual void write(ICAFile icaFile)
	{
    lock (this)
		{
      var pairedMetrics = new java.util.ArrayList();
			
      // Iteration order is HashMap order, so the order of keys in the ICA file is not defined.
      var iterator = this.metrics.keySet().iterator();
			
      while (iterator.hasNext())
			{
        var key = (System.String) iterator.next();
        long value = getTiming(key);
				
        trace("write: [" + key + "=" + value + "]");
				
        // pairedMetrics holds the partner keys already folded into a duration, so the partner is
        // skipped when the iterator reaches it later.
        if (!pairedMetrics.contains(key) && value >= 0L)
				{
          var isStartKey = key.StartsWith(START_KEY_PREFIX, StringComparison.Ordinal);
          var isEndKey = key.StartsWith(END_KEY_PREFIX, StringComparison.Ordinal);
					
          trace("write: [isStartKey=" + (isStartKey ? "true" : "false") + ";isEndKey=" + (isEndKey ? "true" : "false") + "]");
					
          if (isStartKey || isEndKey)
					{
            // For a key such as "StartLogon", this gives "Logon", and the partner key is
            // "EndLogon".
            var unprefixedMetricKey = !isStartKey ? key.Substring(END_KEY_PREFIX.Length) : key.Substring(START_KEY_PREFIX.Length);
						
            var pairPrefix = !isStartKey ? START_KEY_PREFIX : END_KEY_PREFIX;
            var pairKey = pairPrefix + unprefixedMetricKey;
						
            trace("write: [pairKey=" + pairKey + "]");
						
            var pairMetric = getTiming(pairKey);
						
            if (pairMetric >= 0L)
						{
              // We have a start and end metric, so calculate the duration
							
              trace("write: [pairMetric=" + pairMetric + "]");
							
              var startTime = !isStartKey ? pairMetric : value;
              var endTime = !isStartKey ? value : pairMetric;
              var duration = calculateDuration(startTime, endTime);
							
              // If the pair is out of order, the key and its raw value are written as they are,
              // and the partner gets written separately when it comes up.
              if (duration >= 0L)
							{
                trace("write: Found Duration: [" + unprefixedMetricKey + "=" + duration + ";Removing Pair Key=" + pairKey + "]");
								
                // The duration replaces the prefixed key. For example, StartLogon=1000 and
                // EndLogon=1250 are written together as Logon=250.
                key = unprefixedMetricKey;
                value = duration;
                pairedMetrics.add(pairKey);
              }
            }
          }
					
          trace("write: Metric: [" + key + "=" + value + "]");
          
					icaFile.setValue(ICAFILE_SECTION, key, value.ToString());
        }
      }
    }
  }
	
	
	/// <summary>Sets the ICA session count to use
  /// 
  /// </summary>
  /// <param name="count">The count to set
  /// </param>
  public virtual void setSessionCount(int count)
	{
    lock (this)
		{
      // Zero is accepted, and negative counts are ignored.
      if (count > - 1)
			{
        sessionCount = count;
      }
    }
  }
	
	
	/// <summary>Retrieves the ICA session count
  /// </summary>
  /// <returns> The ICA session count
	/// </returns>
  public virtual int getSessionCount()
	{
    lock (this)
		{
      return sessionCount;
    }
  }
	
	
	/// <summary>Decrements the ICA session count and retrieves it
  /// </summary>
  /// <returns> The new ICA session count
	/// </returns>
  public virtual int decrementSessionCount()
	{
    lock (this)
		{
      var newCount = 0;
			
      // When the count is already zero, it stays at zero and 0 is returned.
      if (sessionCount > 0)
			{
        --sessionCount;
        newCount = sessionCount;
      }
			
      return newCount;
    }
  }
	
	private static void  trace(System.String message)
	{
    Trace.traceIf(EUEM_TRACING_ENABLED, java.lang.Class.FromType(typeof(PerformanceMetrics)), message);
  }
}
}
