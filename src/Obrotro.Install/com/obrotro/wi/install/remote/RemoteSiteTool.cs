/*
 * Locates and runs the site management executable belonging to another product version. The
 * constructor resolves the executable path once, and runCommand starts it with one argument,
 * drains its output streams and returns its exit code, turning any failure into
 * SiteLibInvocationException.
 */
using System;

using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;

using Reg = com.obrotro.wi.install.registry.RegistryUtil;

namespace com.obrotro.wi.install.remote
{
	
	public class RemoteSiteTool
	{
		private VersionNumber version;
		private String siteMgrPath;
		private const String DEFAULT_SITEMGR_EXE = "sitemgr.exe";
		private const String SITEMGR41_EXE = "sitemgr41.exe";
		private const String SITEMGR42_EXE = "sitemgr42.exe";
		private static readonly VersionNumber version41;
		private static readonly VersionNumber version42;
		
		public RemoteSiteTool(VersionNumber version)
		{
			this.version = null;
			siteMgrPath = null;
			this.version = version;
			String commonFilesPath = Reg.getCommonFilesLocation(version);
			// A registry entry wins; otherwise 4.1 and 4.2 map to their own file names and any
			// other version to sitemgr.exe, e.g. version 4.2 with no entry gives the common files
			// path plus sitemgr42.exe.
			if (Reg.getSiteToolPath(version) != null)
				siteMgrPath = Reg.getSiteToolPath(version);
			if (siteMgrPath == null)
			{
				if (version.Equals(version41))
				{
					siteMgrPath = commonFilesPath + System.IO.Path.DirectorySeparatorChar + SITEMGR41_EXE;
				}
				else if (version.Equals(version42))
				{
					siteMgrPath = commonFilesPath + System.IO.Path.DirectorySeparatorChar + SITEMGR42_EXE;
				}
			}
			if (siteMgrPath == null)
				siteMgrPath = commonFilesPath + System.IO.Path.DirectorySeparatorChar + DEFAULT_SITEMGR_EXE;
			Logger.getLogger().log(this, "Using remote site management tool at " + siteMgrPath, MessageSeverity.INFO);
		}
		
		public virtual String getSiteMgrPath()
		{
			return siteMgrPath;
		}
		
		public virtual int runCommand(String cmdLine)
		{
			try
			{
				java.lang.Process proc = java.lang.Runtime.getRuntime().exec(new String[] { siteMgrPath, cmdLine });
				// Closing stdin, then draining stderr on a second thread while this thread drains
				// stdout, keeps either pipe from filling and blocking the child before waitFor
				// returns.
				proc.getOutputStream().close();
				System.Threading.Thread errDrain = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(drainStream));
				errDrain.Start(proc.getErrorStream());
				drainStream(proc.getInputStream());
				proc.waitFor();
				errDrain.Join();
				// A nonzero exit code is returned, not thrown; only errors from starting, waiting
				// or reading the exit value become exceptions.
				return proc.exitValue();
			}
			catch (System.Exception e)
			{
				Logger.getLogger().log(this, "Failed to load the site management tool: " + e.Message, MessageSeverity.ERROR);
				throw new SiteLibInvocationException(version, siteMgrPath);
			}
		}
		
		/// <summary>
		/// Takes Object to fit ParameterizedThreadStart; reads and discards bytes until end of
		/// stream, ignoring read and close errors.
		/// </summary>
		private static void drainStream(Object stream)
		{
			java.io.InputStream input = (java.io.InputStream) stream;
			try
			{
				while (input.read() != -1)
				{
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				try
				{
					input.close();
				}
				catch (System.Exception)
				{
				}
			}
		}
		
		static RemoteSiteTool()
		{
			version41 = new VersionNumber("4.1");
			version42 = new VersionNumber("4.2");
		}
	} // @class RemoteSiteTool
}
