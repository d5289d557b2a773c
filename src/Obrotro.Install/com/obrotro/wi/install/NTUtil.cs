namespace com.obrotro.wi.install {
	using System;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Windows.Forms;
	using com.ms.vjsharp.cor;

	/// <summary> NT SiteLib utilities.</summary>
	public class NTUtil:Util
	{
		/// <summary>
		/// Backslash and colon are not in this list, so drive-letter paths such as C:\dir pass
		/// validation.
		/// </summary>
		private const System.String INVALID_FILE_PATH_CHARS = "?*<>\"/|";

		[JavaFlags(0)]
		public NTUtil()
		{
		}

		/// <summary> Runs a process.</summary>
		/// <param name="cmd">Command to run.
		/// </param>
		/// <param name="args">Arguments to command.
		/// </param>
		/// <param name="timeout">How long to wait for processes to return
		/// </param>
		/// <exception cref="NTSiteLibException">
		/// On failure.
		/// </exception>
		[JavaThrownExceptions("1;com/obrotro/wi/install/NTSiteLibException;")]
		public static void  run(System.String cmd, System.String args, int timeout)
		{
			try
			{
				// Shell execute is on, so the window flags are handed to the shell; the process is
				// started without redirected streams.
				ProcessStartInfo procInfo = new ProcessStartInfo(cmd, args);
				procInfo.WindowStyle = ProcessWindowStyle.Normal;
				procInfo.CreateNoWindow = true;
				procInfo.UseShellExecute = true;
				Process proc = Process.Start(procInfo);
				
				// The timeout is in milliseconds. A hung process is killed, and handleError then
				// throws before the exit code is checked.
				proc.WaitForExit(timeout);
				
				if (!proc.HasExited)
				{
					proc.Kill();
					handleError(cmd, args, "The process hung");
				}
				// Any nonzero exit code is a failure, reported in hex, e.g. 1603 is shown as
				// 0x643.
				if (proc.ExitCode != 0)
				{
					handleError(cmd, args, "ErrorCode: 0x" + proc.ExitCode.ToString("X"));
				}
			}
			catch (System.ObjectDisposedException ode)
			{
				handleError(cmd, args, ode.Message);
			}
			catch (System.InvalidOperationException ioe)
			{
				handleError(cmd, args, ioe.Message);
			}
			catch (System.ComponentModel.Win32Exception w32e)
			{
				handleError(cmd, args, w32e.Message);
			}
		}
        
		/// <summary> Handle an error by creating and throwing an exception.</summary>
		/// <param name="cmd">Command that caused the error.
		/// </param>
		/// <param name="args">Arguments to the command.
		/// </param>
		/// <param name="message">Error message.
		/// </param>
		/// <exception cref="NTSiteLibException">
		/// Always
		/// </exception>
		[JavaThrownExceptions("1;com/obrotro/wi/install/NTSiteLibException;")]
		private static void  handleError(System.String cmd, System.String args, System.String message)
		{
			// Message in quotes, then on a new line the command and its arguments.
			System.String errMsg = "\"" + message + "\"\n" + "Command: " + cmd + " " + args;
			throw new NTSiteLibException(NTSiteLibException.EXEC_FAILED, errMsg);
		}
		
		////////////////////////////////////////////////////
		// file path validation methods
		////////////////////////////////////////////////////
		override public bool  isValidFilePath(System.String pathStr)
		{
            // Throws if pathStr is null.
            // A '/' is allowed where it is the directory separator.
            return (pathStr.IndexOfAny(com.ms.vjsharp.lang.StringImpl.toCharArray(NTUtil.INVALID_FILE_PATH_CHARS.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), ""))) == - 1);
		}

		/// <returns> true when Windows is 64-bit, whatever the bitness of this process</returns>
		public static bool  isX64Platform()
		{
			return System.Environment.Is64BitOperatingSystem;
		}
		
		//KERNEL32.DLL
		[DllImport("KERNEL32.DLL", EntryPoint="GetSystemWow64Directory"), JavaFlags(265)]
		public static extern uint GetSystemWow64Directory(System.Text.StringBuilder s, uint uSize);
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String  ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
