namespace com.obrotro.wing
{
	/// <summary>
	/// A streamed-application launch file: the same key=value sections as an ICA file, with the
	/// launch details in its [Application] section.
	/// </summary>
	public class RADFile : ICAFile
	{
		private const string SECTION = "Application";

		/// <summary>
		/// Builds the launch file for a streamed launch; details that are not set are left out.
		/// </summary>
		public static RADFile fromLaunchInfo(StreamedAppLaunchInfo info)
		{
			RADFile file = new RADFile();
			file.setValue(SECTION, "InternalName", info.getInternalName());
			file.setValue(SECTION, "FriendlyName", info.getFriendlyName());
			file.setValue(SECTION, "PublisherName", info.getPublisherName());
			file.setValue(SECTION, "PackageLocation", info.getPackageLocation());
			file.setValue(SECTION, "InitialApp", info.getInitialApp());
			file.setValue(SECTION, "ExtraCmdLine", info.getExtraCmdLine());
			file.setValue(SECTION, "CommandLine", info.getCommandLine());
			file.setValue(SECTION, "RunSaferLevel", info.getRunSaferLevel());
			file.setValue(SECTION, "LicenseType", info.getLicenseType() == null ? null : info.getLicenseType().ToString());
			file.setValue(SECTION, "LaunchTicket", info.getLaunchTicket());
			file.setValue(SECTION, "Routing", info.getRouting());
			file.setValue(SECTION, "UserName", info.getUserName());
			file.setValue(SECTION, "Domain", info.getDomain());
			file.setValue(SECTION, "DomainType", info.getDomainType());
			return file;
		}
	}
}
