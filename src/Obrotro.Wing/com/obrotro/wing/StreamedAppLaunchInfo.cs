/*
 * Carries a streamed launch's details as plain fields with getters and setters that do no checks,
 * so any field may be null or empty. RADFile.fromLaunchInfo reads each getter here once, together
 * with the name and command-line getters from the base class, into keys of one launch-file
 * section.
 */
namespace com.obrotro.wing
{
	/// <summary>
	/// A streamed launch: where the package is, the launch ticket and routing to the farm, the
	/// licence and the user. RADFile.fromLaunchInfo turns it into a launch file.
	/// </summary>
	public class StreamedAppLaunchInfo : CommonAppLaunchInfo
	{
		/// <summary>
		/// Each field below is written under a key of the same name starting with a capital letter;
		/// for example, domain becomes Domain and runSaferLevel becomes RunSaferLevel.
		/// </summary>
		private string domain;
		private string domainType;
		private string extraCmdLine;
		private string initialApp;
		private string launchTicket;
		/// <summary>
		/// This is the only field that is not a string; RADFile.fromLaunchInfo writes its ToString
		/// text under LicenseType, and passes null instead when it is unset.
		/// </summary>
		private com.obrotro.wing.types.StreamingLicenseType licenseType;
		private string packageLocation;
		private string routing;
		private string runSaferLevel;
		private string userName;

		public virtual string getDomain()
		{
			return domain;
		}

		public virtual void setDomain(string value)
		{
			domain = value;
		}

		public virtual string getDomainType()
		{
			return domainType;
		}

		public virtual void setDomainType(string value)
		{
			domainType = value;
		}

		public virtual string getExtraCmdLine()
		{
			return extraCmdLine;
		}

		public virtual void setExtraCmdLine(string value)
		{
			extraCmdLine = value;
		}

		public virtual string getInitialApp()
		{
			return initialApp;
		}

		public virtual void setInitialApp(string value)
		{
			initialApp = value;
		}

		public virtual string getLaunchTicket()
		{
			return launchTicket;
		}

		public virtual void setLaunchTicket(string value)
		{
			launchTicket = value;
		}

		public virtual com.obrotro.wing.types.StreamingLicenseType getLicenseType()
		{
			return licenseType;
		}

		public virtual void setLicenseType(com.obrotro.wing.types.StreamingLicenseType value)
		{
			licenseType = value;
		}

		public virtual string getPackageLocation()
		{
			return packageLocation;
		}

		public virtual void setPackageLocation(string value)
		{
			packageLocation = value;
		}

		public virtual string getRouting()
		{
			return routing;
		}

		public virtual void setRouting(string value)
		{
			routing = value;
		}

		public virtual string getRunSaferLevel()
		{
			return runSaferLevel;
		}

		public virtual void setRunSaferLevel(string value)
		{
			runSaferLevel = value;
		}

		public virtual string getUserName()
		{
			return userName;
		}

		public virtual void setUserName(string value)
		{
			userName = value;
		}
	}
}
