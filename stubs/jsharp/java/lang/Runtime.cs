// Stand-in for the J# runtime (vjslib): java.lang.Runtime and Process over global::System.Diagnostics.Process, whose
// standard streams are pipes, as Java's are.
namespace java.lang
{
	public sealed class Runtime
	{
		private static readonly Runtime runtime = new Runtime();

		public static Runtime getRuntime() { return runtime; }

		/// <summary>Runs cmdarray[0] with each further element as one argument.</summary>
		public Process exec(string[] cmdarray)
		{
			string[] args = new string[cmdarray.Length - 1];
			for (int i = 1; i < cmdarray.Length; i++)
			{
				args[i - 1] = "\"" + cmdarray[i].Replace("\"", "\\\"") + "\"";
			}
			global::System.Diagnostics.ProcessStartInfo info = new global::System.Diagnostics.ProcessStartInfo(cmdarray[0], string.Join(" ", args));
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			return new Process(global::System.Diagnostics.Process.Start(info));
		}
	}

	public class Process
	{
		private readonly global::System.Diagnostics.Process process;

		public Process(global::System.Diagnostics.Process process) { this.process = process; }

		public int waitFor() { process.WaitForExit(); return process.ExitCode; }
		/// <summary>
		/// While the process is still running, this throws .NET's InvalidOperationException from
		/// ExitCode, unlike Java, which throws IllegalThreadStateException.
		/// </summary>
		public int exitValue() { return process.ExitCode; }
		public java.io.OutputStream getOutputStream() { return new java.io.DotNetOutputStream(process.StandardInput.BaseStream); }
		public java.io.InputStream getInputStream() { return new java.io.DotNetInputStream(process.StandardOutput.BaseStream); }
		public java.io.InputStream getErrorStream() { return new java.io.DotNetInputStream(process.StandardError.BaseStream); }
	}
}
