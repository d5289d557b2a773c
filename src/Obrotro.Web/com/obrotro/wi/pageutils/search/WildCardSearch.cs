using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;

namespace com.obrotro.wi.pageutils.search {
  public class WildCardSearch : ISearch {
    private bool firstWordMatch = true;
    private bool lastWordMatch = true;

    private System.String[] searchTokens;

    public WildCardSearch(System.String searchString) {

      // A leading '*' removes the anchor to the start of the name, and a trailing '*' removes the
      // anchor to its end.
      searchTokens = com.obrotro.wing.util.Strings.split(searchString, '*');

      if (searchString.StartsWith("*")) {
        firstWordMatch = false;
      }
      if (searchString.EndsWith("*")) {
        lastWordMatch = false;
      }
    }

    /// <summary> Performs rank on a wild card search.  Splits the wild card
    /// search string and check each one against the
    /// application.
    /// 
    /// If the application matches then create a new SearchRank
    /// and return it.  But if the application doesn't match any
    /// of the search criteria return null.
    /// 
    /// @param application
    /// @return SearchRank
    /// </summary>
    public virtual SearchRank doRank(ResourceInfo resource) {
      SearchRank rank = null;
      System.String appName = resource.getDisplayName().ToLower();

      if (this.performWildCardSearch(appName)) {
        rank = new SearchRank(resource);
        rank.addMatchWeighting(1);
      }
      return rank;
    }

    /// <summary> 
    /// Gets a search matches the app
    /// search string.
    /// 
    /// @param appName
    /// @return Returns true or false depending on the match.
    /// </summary>
    private bool performWildCardSearch(System.String appName) {
      int count = 0;
      int lastPos = 0;
      int tokensLength = searchTokens.Length;

      for (int i = 0; i < searchTokens.Length; i++) {
        count++;
        System.String searchToken = searchTokens[i].Trim();

        // The first token must begin the name and the last must end it, unless the pattern starts
        // or ends with '*'.
        if (count == 1 && firstWordMatch && !appName.StartsWith(searchToken)) {
          return false;
        }
        if ((count == tokensLength) && lastWordMatch && !appName.EndsWith(searchToken)) {
          return false;
        }
        if (appName.Equals(searchToken)) {
          return true;
        }

        // Each token must occur at or after the end of the previous match, so the tokens have to
        // appear in order.
        int found = appName.IndexOf(searchToken, lastPos);
        if (found < 0) {
          return false;
        }
        lastPos = appName.IndexOf(searchToken) + searchToken.Length;
      }
      return true;
    }
  }
}
