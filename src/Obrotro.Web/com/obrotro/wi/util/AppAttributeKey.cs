/*
 * Gathers the string keys under which shared application objects and flags are stored and looked
 * up, so every reader and writer uses the same literal for each one.
 */
namespace com.obrotro.wi.util
{
/// <summary>Keys for application attributes used in the WebInterface application.
/// </summary>
public class AppAttributeKey
{
	public const System.String STATIC_ADAPTOR = "com.obrotro.wi.StaticAdaptor";
	public const System.String CONFIGURATION_PROVIDER = "com.obrotro.wi.config.ConfigurationProvider";
	public const System.String LANGUAGE_MANAGER = "com.obrotro.wi.localization.LanguageManager";
	public const System.String CLIENT_MANAGER = "com.obrotro.wi.localization.ClientManager";
	public const System.String RESOURCE_BUNDLE_FACTORY = "com.obrotro.wi.ResourceBundleFactory";
	public const System.String WEBPN = "com.obrotro.wi.WebPN";
	public const System.String WEBPN_BUILDER = "com.obrotro.wi.WebPNBuilder";
	public const System.String PNAGENT_SERVICE = "com.obrotro.wi.PNAgentService";
	public const System.String PNAGENT_BUILDER = "com.obrotro.wi.PNAgentBuilder";
	public const System.String RADE_SERVICE = "com.obrotro.wi.RadeService";
	public const System.String RADE_BUILDER = "com.obrotro.wi.RadeBuilder";
	public const System.String NDS_SERVICE_POOL = "com.obrotro.wi.ndsServicePool";
	public const System.String PNA_STRINGS = "com.obrotro.wi.PNAStrings";
  public const System.String CHANGE_WATCHER = "com.obrotro.wi.config.ChangeWatcher";
  /// <summary>
  /// Unlike the keys above, these two are bare names without the dotted prefix, so any attribute
  /// stored elsewhere under the same plain name would share the slot.
  /// </summary>
  public const System.String ICON_CACHE = "IconCache";
  public const System.String SITE_STARTUP_OK = "SiteStartupOK";
}
}
