/*
 * Holds one page of search results for the results page, together with the paging link flags and
 * the counts shown to the user, on top of the shared PageControl state.
 */
using System;

namespace com.obrotro.wi.controls
{
	/**
	* <code>SearchResultsControl</code> provides the control variables required to run 
	* any dynamic content on <code>searchResults.jsp</code>.
	*/

    public class SearchResultsControl : PageControl
    {
        public ResourceControl[] resources;
        public bool showNextLink;
        public bool showPreviousLink;
        public int currentPageNumber;

        public SearchResultsControl() : base()
        {
            // An empty array rather than null lets getNumResources return 0 before any results are
            // assigned.
            resources = new ResourceControl[0];

            showNextLink = false;
            showPreviousLink = false;
	    	currentPageNumber = 1;
            // These counts are kept as display strings and start empty; searchQuery gets no
            // default and stays null until set.
            nTotal = "";
            nStartCurrentSearchResults = "";
            nEndCurrentSearchResults = "";
        }

        public System.String nTotal;
        public System.String nStartCurrentSearchResults;
        public System.String nEndCurrentSearchResults;
        public System.String searchQuery;

        public virtual int getNumResources()
        {
            int numResources = resources.Length;
            return numResources;
        }
    }
}
