using System;

namespace com.obrotro.wi.install.iis {
  public partial class IISLocation {
    /// <summary>
    /// A site is an IIS site id or name, such as "1" or "Default Web Site": not empty, and only
    /// ASCII letters, digits, spaces, "-", "_" and ".".
    /// </summary>
    /** @throws SiteLibException */
    private static void validateSite(string site) {
      if (site.Length == 0) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, site);
      }
      foreach (char c in site) {
        bool valid = c <= 127 && (Char.IsLetterOrDigit(c) || (c != '/' && NON_ALPHANUMERIC_VALID_PATH_CHARS.IndexOf(c) != -1));
        if (!valid) {
          throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, site);
        }
      }
    }
  }
}
