/*
 * Reports a failure to run another version's site management tool, carrying that version and the
 * executable path when known.
 */
using System;

using com.obrotro.wi.util;

namespace com.obrotro.wi.install.remote
{
	public class SiteLibInvocationException : java.lang.Exception
	{
		private com.obrotro.wi.util.VersionNumber version;
		private String path;
		/// <summary>
		/// Leaves version and path null, so callers of the getters must allow for null.
		/// </summary>
		public SiteLibInvocationException() : base("Error communicating with site management tool from another version")
		{
			version = null;
			path = null;
		}
		
		public SiteLibInvocationException(VersionNumber version, String path) : base("Error communicating with site management tool from another version")
		{
			this.version = null;
			this.path = null;
			this.version = version;
			this.path = path;
		}
		
		public virtual VersionNumber getVersion()
		{
			return version;
		}
		
		public virtual String getPath()
		{
			return path;
		}
	} // @class SiteLibInvocationException
}
