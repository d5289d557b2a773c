using System;

namespace com.obrotro.authentication.web
{
  /// ***************************************************************************
  ///
  /// The authentication settings of one version of the site configuration, kept in the
  /// application and copied into each session, so that the filter can end sessions
  /// whose logon rules have changed since they began.
  ///
  public class PropertyUpdateConfig
  {
    private java.util.Map criticalProperties;

    /// criticalProperties: the settings whose change must end a session, by name.
    public PropertyUpdateConfig(java.util.Map criticalProperties)
    {
      this.criticalProperties = (criticalProperties != null) ? criticalProperties : new java.util.HashMap();
    }

    /// True when a critical setting differs between this configuration and the older one.
    public bool hasCriticalUpdates(PropertyUpdateConfig older)
    {
      if (older == null)
        return true;
      return !criticalProperties.Equals(older.criticalProperties);
    }
  }
}
