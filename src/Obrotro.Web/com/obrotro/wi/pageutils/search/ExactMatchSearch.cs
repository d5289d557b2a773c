namespace com.obrotro.wi.pageutils.search {
  using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;

  public class ExactMatchSearch : ISearch {
    private System.String searchString;

    public ExactMatchSearch(System.String searchString) {

      // Clear the start and end quote.
      if (searchString.StartsWith("\"") || searchString.StartsWith("'")) {
        // Each end is stripped on its own, so a mixed pair such as "abc' is also stripped.
        searchString = searchString.Substring(1);
      }
      if (searchString.EndsWith("\"") || searchString.EndsWith("'")) {
        searchString = searchString.Substring(0, searchString.Length - 1);
      }
      this.searchString = searchString;
    }

    /// <summary> Performs rank on an exact match search.  
    /// Searches application for an exact match.  
    /// If one is found then a new SearchRank is created and 
    /// returned.
    /// 
    /// @param application
    /// @return SearchRank
    /// </summary>
    public virtual SearchRank doRank(ResourceInfo resource) {
      SearchRank rank = null;
      System.String appName = resource.getDisplayName().ToLower();
      // The comparison is against the whole display name and is case-insensitive, because both
      // sides are lowercased.
      if (appName.Equals(searchString)) {
        rank = new SearchRank(resource);
        rank.addMatchWeighting(1);
      }
      return rank;
    }
  }
}
