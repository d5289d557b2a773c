// Stand-in for the J# runtime (vjslib): java.lang.Thread over global::System.Threading.Thread.
namespace java.lang
{
	public class Thread : Runnable
	{
		private readonly Runnable target;
		private global::System.Threading.Thread thread;
		private bool daemon;
		private string name;

		public Thread() { }
		public Thread(Runnable target, string name) { this.target = target; this.name = name; }

		public virtual void run()
		{
			if (target != null)
				target.run();
		}

		public void setDaemon(bool on) { daemon = on; }

		public void setName(string name) { this.name = name; }

		public void start()
		{
			thread = new global::System.Threading.Thread(run);
			thread.IsBackground = daemon;
			thread.Name = name;
			thread.Start();
		}

		public void join() { if (thread != null) thread.Join(); }

		public static void sleep(long millis)
		{
			// A millis of -1 sleeps forever here, where Java refuses it with
			// IllegalArgumentException.
			global::System.Threading.Thread.Sleep((int)millis);
		}
	}
}
