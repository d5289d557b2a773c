using System;
using com.obrotro.wi.util;

namespace com.obrotro.wi.config.client
{
	/// <summary>
	/// Where the site offers a client package for one platform, from a setting such as
	/// ClientIcaWin32=Filename:Setup.msi,Directory:Windows,Mui:Off,ClassID:{...},Url:...,Version:...
	/// (every part optional): the package file and its folder under the site's clients folder,
	/// whether that folder has one subfolder per language (Mui), or a URL and version that
	/// override what is found on disk, and the class id of its browser plug-in.
	/// </summary>
	public class ClientPackageConfig
	{
		private String filename;
		private String directory;
		private bool mui;
		private String classId;
		private String url;
		private VersionNumber version;

		public ClientPackageConfig(String setting, String value)
		{
			java.util.Map parts = ConfigurationValues.splitParts(value);
			filename = (String)parts.get("filename");
			directory = (String)parts.get("directory");
			mui = "On".Equals((String)parts.get("mui"), StringComparison.OrdinalIgnoreCase);
			classId = (String)parts.get("classid");
			url = (String)parts.get("url");
			String v = (String)parts.get("version");
			if (v != null)
			{
				version = new VersionNumber(v);
			}
		}

		public virtual String getFilename()
		{
			return filename;
		}

		public virtual String getDirectory()
		{
			return directory;
		}

		public virtual bool isMui()
		{
			return mui;
		}

		public virtual String getClassId()
		{
			return classId;
		}

		public virtual String getUrl()
		{
			return url;
		}

		public virtual VersionNumber getVersion()
		{
			return version;
		}
	}
}
