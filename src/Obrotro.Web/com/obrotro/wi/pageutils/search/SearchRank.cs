/*
 * Holds a search result's score and orders results for sorting. A search adds weighting and match
 * counts after construction. compareTo ranks by total weighting, then by number of matches, then
 * by folder depth, where the shallower path ranks higher.
 */
namespace com.obrotro.wi.pageutils.search {
  using System;
  using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;

  public class SearchRank : java.lang.Comparable {
    private int totalMatchWeighting = 0;
    private int folderLevel = 1;
    private int numberOfMatches = 0;
    private ResourceInfo resourceInfo = null;

    public SearchRank(ResourceInfo resourceInfo) {
      this.resourceInfo = resourceInfo;
      folderLevel = getFolderLevel();
    }

    public virtual ResourceInfo getResourceInfo() {
      return resourceInfo;
    }

    public virtual bool isMatchFound() {
      // A rank counts as a match only once some positive weighting has been added; match counts
      // alone do not make it one.
      return (totalMatchWeighting > 0) ? true : false;
    }

    public virtual void incrementMatches() {
      numberOfMatches++;
    }

    public virtual void addMatchWeighting(int weighting) {
      totalMatchWeighting += weighting;
    }

    private int getFolderLevel() {
      System.String ResourceName = resourceInfo.getDisplayPath();
      // Empty tokens are not counted, so a path like "A\\B\\App" gives 3.
      return new java.util.StringTokenizer(ResourceName, "\\").countTokens();
    }

    /// <summary>
    /// </summary>
    /// <param name="o"></param>
    /// <returns> Return:
    ///  0 if this.totalMatchWeighting == anotherSearchRank.totalMatchWeighting and number of levels deep are the same level,
    ///  1 if this.totalMatchWeighting &gt;  anotherSearchRank.totalMatchWeighting or this application is shallower in the folder structure
    /// -1 if this.totalMatchWeighting &lt;  anotherSearchRank.totalMatchWeighting or this application is deeper in the folder structure
    /// </returns>
    public virtual int compareTo(System.Object o) {
      int lesserMatch = -1;
      int greaterMatch = 1;

      // The cast throws an exception if o is not a SearchRank.
      SearchRank anotherSearchRank = (SearchRank)o;

      int resultTWA;
      if (totalMatchWeighting == anotherSearchRank.totalMatchWeighting) {
        resultTWA = 0;
      } else if (totalMatchWeighting > anotherSearchRank.totalMatchWeighting) {
        resultTWA = greaterMatch;
      } else {
        resultTWA = lesserMatch;
      }

      // Ties on weighting fall through to match count, then to folder depth. For example, with
      // equal weight 3 and equal matches 2, depths of 2 versus 3 give 1 for the depth-2 result.
      if (resultTWA == 0) {

        if (numberOfMatches > anotherSearchRank.numberOfMatches) {
          resultTWA = greaterMatch;
        } else if (numberOfMatches < anotherSearchRank.numberOfMatches) {
          resultTWA = lesserMatch;
        }
      }

      if (resultTWA == 0) {
        if (folderLevel < anotherSearchRank.folderLevel) {
          resultTWA = greaterMatch;
        } else if (folderLevel > anotherSearchRank.folderLevel) {
          resultTWA = lesserMatch;
        }
      }

      return resultTWA;
    }
  }
}
