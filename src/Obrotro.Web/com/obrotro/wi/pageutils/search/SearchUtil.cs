using ApplicationInfo = com.obrotro.wing.webpn.ApplicationInfo;
using DocumentInfo = com.obrotro.wing.webpn.DocumentInfo;
using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;
using ResourceInfoSet = com.obrotro.wing.webpn.ResourceInfoSet;
using SearchStatus = com.obrotro.wing.webpn.SearchStatus;

namespace com.obrotro.wi.pageutils.search {
  public class SearchUtil {
    public static ResourceInfo[] findSearchResults(System.String searchString, ResourceInfoSet resourcesToSearchIn) {
      java.util.ArrayList searchResults = new java.util.ArrayList();
      ISearch searchType = null;

      ResourceInfo[] returnedResources;
      // A null or empty query returns an empty array. So does a failed lookup that produced no
      // resources. A non-OK status that still has resources is searched anyway.
      if (searchString == null || searchString.Equals("")) {
        returnedResources = new ResourceInfo[0];
      } else if (resourcesToSearchIn.getResources().Length == 0 && resourcesToSearchIn.getStatus() != SearchStatus.OK) {
        returnedResources = new ResourceInfo[0];
      } else {
        // All applications we can use in searching.
        ResourceInfo[] appTOSearch = resourcesToSearchIn.getResources();

        // Remove all extra spaces.
        searchString = searchString.Trim().ToLower();
        // A term quoted at both ends with the same quote character is an exact match. Any '*'
        // makes it a wildcard search, and everything else is a plain-word search. The term has
        // already been lowercased, and display names are lowercased before comparison as well.
        if ((searchString.StartsWith("\"") && searchString.EndsWith("\"")) || (searchString.StartsWith("'") && searchString.EndsWith("'"))) {
          searchType = new ExactMatchSearch(searchString);
        } else if (searchString.IndexOf("*") >= 0) {
          // We have a wildcard so do a wildcard search.
          searchType = new WildCardSearch(searchString);
        } else {
          // Plain text search.
          searchType = new PlainTextSearch(searchString);
        }

        //
        // perform a search and rank the applications
        //
        for (int i = 0; i < appTOSearch.Length; i++) {
          // Check that app is an application or a file, if it's not ignore it - it's a folder.
          if (appTOSearch[i] is DocumentInfo || appTOSearch[i] is ApplicationInfo) {
            SearchRank rank = searchType.doRank(appTOSearch[i]);
            if (rank != null) {
              searchResults.add(rank);
            }
          }
        }

        //
        // sort the results on total weighting, folder path and number of folders deep
        //
        java.util.Collections.sort(searchResults);
        // compareTo ranks better results higher, so sorting ascending and then reversing puts the
        // best matches first.
        java.util.Collections.reverse(searchResults);

        //
        // get a list of applications from the search results
        //		
        System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
        java.util.Iterator iterator = searchResults.iterator();
        while (iterator.hasNext()) {
          SearchRank rank = (SearchRank)iterator.next();
          arrayList.Add(rank.getResourceInfo());
        }

        // Return as an array of ResourceInfo objects.
        System.Collections.ArrayList tempArrayList = arrayList;
        returnedResources = (ResourceInfo[])tempArrayList.ToArray(typeof(ResourceInfo));
      }

      return returnedResources;
    }
  }
}
