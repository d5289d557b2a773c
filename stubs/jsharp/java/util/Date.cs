// Stand-in for the J# runtime (vjslib): java.util.Date, Random and GregorianCalendar.
namespace java.util
{
	public class Date : java.lang.Comparable
	{
		private readonly long millis;

		public Date() : this(java.lang.System.currentTimeMillis()) { }
		public Date(long millis) { this.millis = millis; }

		public long getTime() { return millis; }
		public int compareTo(object o) { return millis.CompareTo(((Date)o).millis); }
		public override bool Equals(object o) { return o is Date && ((Date)o).millis == millis; }
		public override int GetHashCode() { return (int)(millis ^ (millis >> 32)); }

		internal global::System.DateTime ToDateTime() { return new global::System.DateTime(621355968000000000L + millis * 10000, global::System.DateTimeKind.Utc).ToLocalTime(); }

		/// <summary>
		/// Leaves out the time zone that Java's Date.toString puts before the year.
		/// </summary>
		public override string ToString() { return ToDateTime().ToString("ddd MMM dd HH:mm:ss yyyy", global::System.Globalization.CultureInfo.InvariantCulture); }
	}

	public class Random
	{
		private readonly global::System.Random random;

		public Random() { random = new global::System.Random(); }

		/// <summary>
		/// Never gives int.MaxValue, since Next excludes its upper bound; Java's nextInt can return
		/// every int.
		/// </summary>
		public virtual int nextInt() { return random.Next(int.MinValue, int.MaxValue); }
		public virtual int nextInt(int n) { if (n <= 0) throw new java.lang.IllegalArgumentException("n must be positive"); return random.Next(n); }
	}

	/// <summary>A local date and time; months count from zero.</summary>
	public class GregorianCalendar
	{
		private readonly global::System.DateTime time;

		public GregorianCalendar(int year, int month, int day, int hour, int minute, int second)
		{
			time = new global::System.DateTime(year, month + 1, day, hour, minute, second, global::System.DateTimeKind.Local);
		}

		public Date getTime() { return new Date((time.ToUniversalTime().Ticks - 621355968000000000L) / 10000); }
	}
}
