namespace com.obrotro.wing.util
{
	/// <summary>
	/// Records how long the steps of a request take: a log started on a thread collects the
	/// marks recorded on that thread until it is closed. Marks recorded with no log open are
	/// dropped.
	/// </summary>
	public sealed class PerfTimer
	{
		[System.ThreadStatic]
		private static PerfLog current;

		private PerfTimer()
		{
		}

		/// <summary>
		/// Starts a log for this thread, replacing any open one.
		/// </summary>
		public static PerfLog startLog(string name)
		{
			current = new PerfLog(name);
			return current;
		}

		public static void record(string mark)
		{
			PerfLog log = current;
			if (log != null)
			{
				log.add(mark);
			}
		}

		internal static void closed(PerfLog log)
		{
			if (current == log)
			{
				current = null;
			}
		}
	}
}
