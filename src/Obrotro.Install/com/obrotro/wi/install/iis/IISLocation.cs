using System;

using java.util;

using com.obrotro.wi.util.path;

namespace com.obrotro.wi.install.iis {
  /*
   * This class represents a location in IIS. It has been pared down to contain only the functionality required to
   * install WI on IIS 7.
   *
   * Class is immutable.
   */

  public partial class IISLocation {
    private const string IADS_PATH_PREFIX = "IIS://localhost/W3SVC/";
    private const string IADS_ROOT_NODE = "ROOT/";
    
    /// <summary>
    /// Detail text put in the exception when an argument is null.
    /// </summary>
    private const string STR_NULL = "null";

    /* Non-alphanumeric characters allowed in a path. */
    const string NON_ALPHANUMERIC_VALID_PATH_CHARS = "/-_ .";

    private string site;
    private TokenizedPath path;

    /*
       PATH SPECIFICATION:
       <iisLocation>         = <iadsPath> | <iisPath>
       <iadsPath>            = "IIS://localhost/W3SVC/" <site> "/ROOT" <path>
       <iisPath>             = <site> ":" <path>
       <path>                = "/" <pathSegment>
       <pathSegment>         = <pathSegment> "/" <name>
                             | <name>
       <name>                = ASCII alphanumeric characters, spaces, "-", "_" and/or "."

       Representative paths:
       "Default Web Site:/WI"
       "IIS://localhost/W3SVC/Default Web Site/ROOT/WI"
    */

    /*
     * (This is an odd change, but for simple-mindedness of existing app, rest part of path and site must not contain illegal
     * characters.)
     * @throws SiteLibException
     */
    public IISLocation(string str) {
      if (str == null) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, STR_NULL);
      }
      // The IADS prefix is matched ignoring case; any other string is parsed as the site:path
      // form.
      if (str.ToLower().StartsWith(IADS_PATH_PREFIX.ToLower())) {
        createFromADSPath(str);
      } else {
        createFromSiteAndPath(str);
      }
    }
    
    /**
     * @throws SiteLibException
     */
    private void createFromADSPath(string str) {
      // "IIS://localhost/W3SVC/" <site> "/ROOT" <path>
      string s = str.Substring(IADS_PATH_PREFIX.Length);
      int i = s.IndexOf("/");
      if (i == -1) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, str);
      }
      string site = s.Substring(0, i);
      string y = site + "/" + IADS_ROOT_NODE;

      if (!s.ToLower().StartsWith(y.ToLower())) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, str);
      }
      string path = s.Substring(y.Length);
      setSiteAndPath(site, path);
    }
    
    /**
     * @throws SiteLibException
     */
    private void createFromSiteAndPath(string str) {
      // <site> ":" <path>
      StringTokenizer tokens = new StringTokenizer(str, ":");
      // StringTokenizer skips empty tokens, so exactly two non-empty parts are required. "Default
      // Web Site:/WI" is accepted, while "a:b:c", ":/WI" and "site:" are rejected.
      if (!tokens.hasMoreTokens()) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, str);
      }
      string site = tokens.nextToken();
      if (!tokens.hasMoreTokens()) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, str);
      }
      string path = tokens.nextToken();
      if (tokens.hasMoreTokens()) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, str);
      }
      setSiteAndPath(site, path);        
    }
    
    /** @throws SiteLibException */
    public IISLocation(IISLocation loc) {
      if (loc == null) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, STR_NULL);
      }
      // Builds a new TokenizedPath from the source's path instead of holding the source's object.
      setSiteAndPath(loc.site, new TokenizedPath(loc.path));
    }

    /** @throws SiteLibException */
    public IISLocation(IISLocation parent, string descendant) {
      if (parent == null || descendant == null) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, STR_NULL);
      }
      try {
        // TokenizedPath resolves the descendant against the parent's path, and an
        // InvalidPathException from it is reported with the descendant text.
        TokenizedPath descPath = new TokenizedPath(parent.path, descendant, true);
        setSiteAndPath(parent.site, descPath);
      } catch (InvalidPathException e) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, descendant);
      }
    }

      private IISLocation(string site, TokenizedPath path) {
      setSiteAndPath(site, new TokenizedPath(path));
    }

    private IISLocation(string site, string path)  {
      setSiteAndPath(site, path);
    }
    
    /** @throws SiteLibException */
    private void setSiteAndPath(string site, string pathStr) {
      // Splits the text on '/' into a TokenizedPath and turns InvalidPathException into
      // INVALID_IIS_LOCATION carrying the original string.
      if (pathStr == null) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, STR_NULL);
      }
      try {
        TokenizedPath path = new TokenizedPath(pathStr, '/', true);
        setSiteAndPath(site, path);
      } catch (InvalidPathException e) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, pathStr);
      }
    }

    /** @throws SiteLibException */
    private void setSiteAndPath(string site, TokenizedPath path) {
      if (site == null || path == null) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, STR_NULL);
      }
      // Both checks run before either field is written, so a failure never leaves a partly set
      // object.
      validateSite(site);
      validatePath(path.ToString());
      
      this.site = site;
      this.path = path;
    }
    
    public static IISLocation getIISSiteRoot(string site) {
      return new IISLocation(site, new TokenizedPath('/'));
    }
    
    public static IISLocation getIISLocation(string site, string pathStr) {
      return new IISLocation(site, pathStr);
    }

    /** @throws SiteLibException */
    private static void validatePath(string pathStr) {
      if (pathStr == null) {
        throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, STR_NULL);
      }

      // Each character must be ASCII and either a letter, a digit or one of "/-_ .". The separate
      // >127 test is needed because Char.IsLetterOrDigit also accepts non-ASCII letters such as
      // 'é'. For example, "WI/app-1" passes and "WI:x" fails on ':'.
      for (int i = 0, N = pathStr.Length; i < N; i++) {
        char c = pathStr[i];
        bool isNonAscii = c > 127;
        bool isSpecialChar = !Char.IsLetterOrDigit(c) && (NON_ALPHANUMERIC_VALID_PATH_CHARS.IndexOf(c) == -1);
        if (isNonAscii || isSpecialChar) {
          throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, pathStr);
        }
      }
    }

    public string getSite() {
      return site;
    }

    public string getPath() {
      return "/" + path.ToString();
    }

    /// <summary>
    /// Only spaces need escaping, because validatePath allows no other character that is unsafe in
    /// a URL path; "/My App" becomes "/My%20App".
    /// </summary>
    public string getURLPath() {
      return getPath().Replace(" ", "%20");
    }

    public bool isIISSiteRoot() {
      return path.isBlank();
    }

    /// <summary>
    /// Compares the "site:/path" strings ignoring case. GetHashCode hashes the lower-cased string
    /// so that equal locations get equal hashes.
    /// </summary>
    public override bool Equals(Object obj) {
      if (obj is IISLocation) {
        IISLocation other = (IISLocation) obj;
        bool result = other.ToString().Equals(ToString(), StringComparison.OrdinalIgnoreCase);
        return result;
      }
      return false;
    }

    public override int GetHashCode() {
      return ToString().ToLower().GetHashCode();
    }

    public bool hasParent() {
      return !isIISSiteRoot();
    }
    
    /** @throws SiteLibException */

    public IISLocation getParent() {
      // The site root has no parent and throws. A path with no parent of its own yields the site
      // root, and any other path yields TokenizedPath.getParent().
      if (!hasParent()) {
        throw new InvalidOperationException("No parent node");
      }
      if (!path.hasParent()) {
        return new IISLocation(site, new TokenizedPath('/'));
      } else {
        return new IISLocation(site, path.getParent());
      }
    }

    /// <summary>
    /// The site root reports "/" as its leaf name.
    /// </summary>
    public string getLeafName() {
      if (path.isBlank()) {
        return "/";
      } else {
        return path.getLeafName();
      }
    }

    public override string ToString() {
      return site + ":" + getPath();
    }
    
    public string getIADSPath() {
      return
          "IIS://localhost" + "/W3SVC" +
          "/" + getSite() +
          "/ROOT" + getPath();
    }

    /// <summary>
    /// True when both locations are on the same site, compared ignoring case, and
    /// path.getAncestry(other.path) returns non-null.
    /// </summary>
    public bool infringesUpon(IISLocation other) {
      return (getSite().Equals(other.getSite(), StringComparison.OrdinalIgnoreCase) && path.getAncestry(other.path) != null);
    }
  }
}
