namespace com.obrotro.wi.pageutils.search {
  using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;
  using Strings = com.obrotro.wing.util.Strings;

  public class PlainTextSearch : ISearch {
    private System.String[] searchTokens = null;
    private readonly int maxWeighting;

    /// <summary> Plain/normal text search constructor.  Splits the
    /// input string into tokens ready to be searched.
    /// The max weighting is the number of tokens in the
    /// search string.
    /// 
    /// @param searchString
    /// </summary>
    public PlainTextSearch(System.String searchString) {

      // Split all the search criteria.
      searchTokens = Strings.split(searchString, ' ');

      // calculate the maximum weighting
      maxWeighting = searchTokens.Length;
    }

    /// <summary> Performs rank on a plain text search type.
    /// Searches application for any of the search
    /// criteria.  If one of the criteria matches, a new
    /// SearchRank is created and its weighting is equal
    /// to the number of search criteria in reverse order.
    /// So if their is four search criteria in total, the
    /// first search would carry a weighting is 4, the
    /// second search criteria would carry a weighting of
    /// 3, the third a weighting of 2 and the last a 
    /// weighting of just 1.
    /// 
    /// @param application
    /// @return SearchRank
    /// </summary>
    public virtual SearchRank doRank(ResourceInfo resource) {
      // Earlier tokens weigh more. For "a b c", a match on "a" adds 3, on "b" adds 2 and on "c"
      // adds 1.
      int weighting = maxWeighting;
      SearchRank rank = new SearchRank(resource);
      for (int i = 0; i < searchTokens.Length; i++) {
        System.String token = searchTokens[i];
        System.String appName = resource.getDisplayName().ToLower();
        if (appName.IndexOf(token) >= 0) {
          rank.addMatchWeighting(weighting);
          rank.incrementMatches();
        }
        weighting += -1;
      }
      // If no token is found, the result is null, so the resource is dropped from the results.
      return (rank.isMatchFound()) ? rank : null;
    }
  }
}
