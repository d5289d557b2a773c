// Stand-in for the J# runtime (vjslib): java.lang.Throwable, derived from global::System.Exception.
namespace java.lang
{
	public class Throwable : global::System.Exception
	{
		private readonly string message;

		public Throwable() : base() { }
		public Throwable(string message) : base(message) { this.message = message; }
		public Throwable(string message, global::System.Exception cause) : base(message, cause) { this.message = message; }
		public Throwable(global::System.Exception cause) : base(cause == null ? null : cause.ToString(), cause) { message = cause == null ? null : cause.ToString(); }

		public virtual string getMessage() { return message; }
		public virtual string getLocalizedMessage() { return getMessage(); }
		public virtual global::System.Exception getCause() { return InnerException; }
		/// <summary>
		/// Prints .NET's StackTrace text, which is empty if the exception was never thrown, with no
		/// Caused by lines, unlike Java's printStackTrace.
		/// </summary>
		public virtual void printStackTrace() { global::System.Console.Error.WriteLine(ToString() + global::System.Environment.NewLine + StackTrace); }
		public virtual void printStackTrace(java.io.PrintStream s) { s.println(ToString() + global::System.Environment.NewLine + StackTrace); }
		public virtual void printStackTrace(java.io.PrintWriter s) { s.println(ToString() + global::System.Environment.NewLine + StackTrace); }
		public override string ToString() { string m = getLocalizedMessage(); return GetType().FullName + (m == null ? "" : ": " + m); }
	}
}
