using System.Text;

namespace com.obrotro.wing.util
{
	/// <summary>
	/// The marks recorded during one step, each with the milliseconds since the log started.
	/// </summary>
	public class PerfLog
	{
		private string name;
		private System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
		private StringBuilder marks = new StringBuilder();

		internal PerfLog(string name)
		{
			this.name = name;
		}

		internal void add(string mark)
		{
			marks.Append("; ").Append(mark).Append(" at ").Append(elapsed()).Append(" ms");
		}

		/// <summary>
		/// Milliseconds since the log started.
		/// </summary>
		public virtual long elapsed()
		{
			return watch.ElapsedMilliseconds;
		}

		/// <summary>
		/// Stops collecting marks.
		/// </summary>
		public virtual void close()
		{
			watch.Stop();
			PerfTimer.closed(this);
		}

		public override string ToString()
		{
			return name + ": " + elapsed() + " ms" + marks;
		}
	}
}
