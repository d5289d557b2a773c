namespace com.obrotro.wing.config
{
	/// <summary>
	/// The engine's settings: one MPSFarmConfig per farm (the first is the primary farm) and the
	/// global settings.
	/// </summary>
	public interface Configuration
	{
		/// <summary>
		/// The farms' settings, as MPSFarmConfig objects.
		/// </summary>
		java.util.List getMPSFarmConfigs();

		GlobalConfiguration getGlobalConfig();
	}
}
