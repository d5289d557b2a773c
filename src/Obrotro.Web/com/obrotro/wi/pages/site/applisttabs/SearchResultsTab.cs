/*
 * Builds one page of search results for the app list's search tab, keeping the query, the computed
 * result list and the current page number in session attributes across requests. setupViewControl
 * first copies any new query or page number from the query string into the session, and a changed
 * query discards the cached results and page number. It then reuses the cached results or runs a
 * fresh search over the user's visible resources. Next it clamps the page number and fills the
 * search control with one ResourceControl per result on that page, plus paging flags and a
 * breadcrumb path for each. isVisible and newQueryReceived decide from the same query-string
 * checks whether the tab shows at all.
 */
using com.obrotro.wi;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pageutils.search;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.pages.site.applisttabs
{
	public class SearchResultsTab : AppListTab
	{
		private ApplistPageControl viewControl = null;
		private WIContext wiContext = null;
		private UserContext userContext = null;

		// Delayed Launch Control for Seamless-Simple-Experience.
		private DelayedLaunchControl delayedLaunchControl = null;

		public SearchResultsTab(ApplistPageControl viewControl, WIContext wiContext, UserContext userContext)
		{
			this.viewControl = viewControl;
			this.wiContext = wiContext;
			this.userContext = userContext;

			delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
		}

		public virtual string getTitle()
		{
			return wiContext.getString("SearchResults");
		}

		public virtual bool isBusy()
		{
			return false;
		}

		public virtual string getId()
		{
			return "Search";
		}

		public virtual bool isCloseable()
		{
			return true;
		}

		public virtual void onClose()
		{
			// Dropping the query means the next request has no stored search; the cached results
			// and page number stay until saveSearchQuery sees a different query.
			wiContext.getWebAbstraction().setSessionAttribute("CTX_SearchQuery", null);
		}

		public virtual bool isVisible()
		{
			// Shown only when search is enabled and either a search was done before or this
			// request carries a non-blank query or a positive page number.
			return ApplistUtils.isSearchEnabled(wiContext) && (ApplistUtils.getSearchPreviouslyPerformed(wiContext) || SearchResultsTab.newQueryReceived(wiContext.getWebAbstraction()));
		}

		public virtual bool setupViewControl()
		{
			SearchResultsControl searchControl = viewControl.searchControl;

			// next we need to display the results
			int resultsPerPage = 0;
			string searchListSize = wiContext.getString(!Include.isCompactLayout(wiContext) ? "DefaultSearchResultsPerPage" : "LGDefaultSearchResultsPerPage");
			// The localized value is parsed with 20 passed as the fallback.
			resultsPerPage = ApplistUtils.parsePositiveInteger(searchListSize, 20);

			// this function will store query strings in the session state
			processQueryStrings();
			// Null means nothing is cached: a first search, a changed query, or a cleared session.
			ResourceInfo[] resources = retrieveSearchResults();
			if (resources == null)
			{
				// session state is cleared by the standard layout or app menu when the user
				// clicks log off, so when /site/applist comes up again, we will have to query
				// the server again
				resources = ApplistUtils.removeHiddenResources(wiContext, SearchUtil.findSearchResults(StringImpl.trim(retrieveSearchQuery()), userContext.findAllVisibleResources()));
				// Cached so paging through the same query does not search again.
				saveSearchResults(resources);
			}
			// update the page number to 1 if the current value is no
			// longer good (after the user logs in, etc.)
			int currentPageNumber = retrievePageNumber();
			// Resets to page 1 when the page would start past the end; with 45 results at 20 per
			// page, page 3 starts at 40 and stays, while page 4 starts at 60 and resets. An empty
			// list resets too, since 0 <= 0 on page 1.
			if (resources.Length <= ((currentPageNumber - 1) * resultsPerPage))
			{
				currentPageNumber = 1;
				savePageNumber(currentPageNumber);
			}

			// cur_start is 0-based; we need to add one when displaying the
			// 1-based range to the user
			int cur_start = 0;
			int cur_end = 0;
			int cur_count = 0;
			if (resources.Length > 0)
			{
				// For page 3 of 45 results at 20 per page, cur_start is 40 and cur_end is 59,
				// clamped to 44, so cur_count is 5; the previous link shows and the next link does
				// not.
				cur_start = (currentPageNumber - 1) * resultsPerPage;
				cur_end = (currentPageNumber * resultsPerPage) - 1;
				if (cur_end >= resources.Length)
				{
					cur_end = resources.Length - 1;
				}

				searchControl.showPreviousLink = cur_start > 0;
				searchControl.showNextLink = cur_end < (resources.Length - 1);

				// cur_count is cur_end - cur_start + 1 and we're going to
				// calculate it here to save some time later in the step that
				// converts the WingResource objects into ResourceControl objects
				cur_count = cur_end - cur_start + 1;
			}

			IconCache iconCache = Include.getIconCache(wiContext.getStaticEnvironmentAdaptor());

			// With no results cur_count stays 0, giving an empty array and no loop iterations.
			searchControl.resources = new ResourceControl[cur_count];
			// Set before the loop because both icon paths below read it.
			viewControl.appIconSize = 16;
			for (int i = 0; i < cur_count; i++)
			{
				ResourceInfo wr = resources[i + cur_start];
				ResourceControl resControl = DelayedLaunchUtilities.getDelayedLaunchResourceControl(wr, wiContext, userContext, viewControl.appIconSize, viewControl.bShowDescInToolTip, delayedLaunchControl);
				// A null from the delayed-launch helper means a plain control is built instead;
				// either way the breadcrumb fields are filled afterwards.
				if (resControl == null)
				{
					resControl = new ResourceControl();
					resControl.launchHref = Include.processAppLink(wiContext, wr);
					resControl.iconImg = ApplistUtils.getIconMarkup(wiContext, wr, iconCache, viewControl.appIconSize, viewControl.bShowDescInToolTip, false, false);
					resControl.name = wr.getDisplayName();
					resControl.appId = wr.getId();
					resControl.description = wr.getDescription();
				}
				string resourceType = getResourceType(wr);
				resControl.pathUrl = getSearchPathUrl(wr.getDisplayPath(), resourceType);
				resControl.pathText = getSearchPathText(wr.getDisplayPath(), resourceType);
				searchControl.resources[i] = resControl;
			}

			searchControl.currentPageNumber = currentPageNumber;

			// Converted to 1-based for display, so indexes 40 to 44 show as 41 to 45.
			searchControl.nStartCurrentSearchResults = (cur_start + 1).ToString();
			searchControl.nEndCurrentSearchResults = (cur_end + 1).ToString();
			searchControl.nTotal = (resources.Length).ToString();

			searchControl.searchQuery = retrieveSearchQuery();

			return true;
		}

		private void processQueryStrings()
		{
			string searchQuery = getQueryFromQueryString(wiContext.getWebAbstraction());
			if (validateSearchQuery(searchQuery))
			{
				saveSearchQuery(searchQuery);
			}

			int pageNumber = getPageNumberFromQueryString(wiContext.getWebAbstraction());
			if (validatePageNumQuery(pageNumber))
			{
				savePageNumber(pageNumber);
			}
		}

		private string retrieveSearchQuery()
		{
			string query = (string) wiContext.getWebAbstraction().getSessionAttribute("CTX_SearchQuery");
			// An absent query becomes an empty string, so the trim and search above never receive
			// null.
			return query != null ? query : "";
		}

		private void saveSearchResults(ResourceInfo[] resources)
		{
			wiContext.getWebAbstraction().setSessionAttribute("CTX_CurrentSearchResults", resources);
		}

		private int retrievePageNumber()
		{
			int result;
			// Stored as a java.lang.Integer; when absent, page 1 is used.
			java.lang.Integer pageNumber = (java.lang.Integer) wiContext.getWebAbstraction().getSessionAttribute("CTX_CurrentPageNumber");
			if (pageNumber != null)
			{
				result = pageNumber.intValue();
				return result;
			}

			result = 1;
			return result;
		}

		private void savePageNumber(int pageNumber)
		{
			wiContext.getWebAbstraction().setSessionAttribute("CTX_CurrentPageNumber", new java.lang.Integer(pageNumber));
		}

		private ResourceInfo[] retrieveSearchResults()
		{
			ResourceInfo[] resources = (ResourceInfo[]) wiContext.getWebAbstraction().getSessionAttribute("CTX_CurrentSearchResults");
			return resources;
		}

		private string getSearchPathUrl(string folderPath, string resourceType)
		{
			// Both values are URL-escaped and joined with the HTML entity &amp;, so the string is
			// ready to place in markup.
			string url = Constants.PAGE_APPLIST + "?" + "CTX_CurrentFolder" + "=" + WebUtilities.escapeURL(folderPath) + "&amp;" + "CTX_SwitchToResourceView" + "=" + WebUtilities.escapeURL(resourceType);
			return url;
		}

		private string getSearchPathText(string folderPath, string resourceType)
		{
			// The number of access-point tabs decides whether the breadcrumb starts with the
			// resource type's name or the generic root folder name.
			int numPages = wiContext.getConfiguration().getUIConfiguration().getAccessPointTabs().Length;
			// Append root folder path to folder path
			string rootFolderName = wiContext.getString("RootFolderName");
			// If count of resource category is more than one, display resource type instead of root folder name as base of breadcumb.
			if (numPages > 1)
			{
				if (StringImpl.equals(resourceType, "APP"))
				{
					rootFolderName = wiContext.getString("Applications");
				}
				else if (StringImpl.equals(resourceType, "DESKTOP"))
				{
					rootFolderName = wiContext.getString("Desktops");
				}
				else if (StringImpl.equals(resourceType, "CONTENT"))
				{
					rootFolderName = wiContext.getString("Content");
				}
			}
			// Drops the last character of the folder path, then prefixes the root name and turns
			// each backslash into " > "; with root name R, the path \Office\ becomes R\Office and
			// then "R > Office".
			string searchPath = StringImpl.substring(folderPath, 0, StringImpl.length(folderPath) - 1);
			searchPath = rootFolderName + searchPath;

			// Change the path separator "\" by " > ".
			searchPath = com.obrotro.wing.util.Strings.replace(searchPath, "\\", " > ");
			return searchPath;
		}

		public static bool newQueryReceived(WebAbstraction web)
		{
			// Public so isVisible can learn of a new query before setupViewControl has saved it to
			// the session.
			return validateQueryStrings(web);
		}

		private static bool validateQueryStrings(WebAbstraction web)
		{
			string searchQuery = getQueryFromQueryString(web);
			int pageNumber = getPageNumberFromQueryString(web);
			// Either a non-blank query or a positive page number counts as new input.
			return validateSearchQuery(searchQuery) || validatePageNumQuery(pageNumber);
		}

		private static bool validateSearchQuery(string query)
		{
			return !Strings.isEmptyOrWhiteSpace(query);
		}

		private static bool validatePageNumQuery(int pageNum)
		{
			return pageNum > 0;
		}

		private static string getQueryFromQueryString(WebAbstraction web)
		{
			string query = web.getQueryStringParameter("CTX_SearchString");
			return query;
		}

		private static int getPageNumberFromQueryString(WebAbstraction web)
		{
			string pageNum = web.getQueryStringParameter("CTX_SearchPageNumber");
			// Falls back to -1, which validatePageNumQuery rejects, so the stored page number is
			// kept.
			int pageNumInt = ApplistUtils.parsePositiveInteger(pageNum, -1);
			return pageNumInt;
		}

		private void saveSearchQuery(string searchQuery)
		{
			WebAbstraction web = wiContext.getWebAbstraction();

			// clear the page number and search results from the session
			// if we have to save a different search query; otherwise the
			// status quo remains
			string currentSearchQuery = (string) web.getSessionAttribute("CTX_SearchQuery");
			// Only a different query resets state: clearing the results forces a fresh search, and
			// clearing the page number makes retrievePageNumber return 1.
			if (!StringImpl.equals(searchQuery, currentSearchQuery))
			{
				web.setSessionAttribute("CTX_SearchQuery", searchQuery);
				web.setSessionAttribute("CTX_CurrentSearchResults", null);
				web.setSessionAttribute("CTX_CurrentPageNumber", null);
			}
		}

		private static string getResourceType(ResourceInfo resInfo)
		{
			string resType;

			if (resInfo is DocumentInfo)
			{
				resType = "CONTENT";
			}
			else if (resInfo is DesktopInfo)
			{
				resType = "DESKTOP";
			}
			else if (resInfo is ApplicationInfo)
			{
				resType = "APP";
			}
			else
			{
				// Any other resource type gives an empty string, which keeps the root folder name
				// in the breadcrumb and sends an empty resource-view value in the URL.
				resType = "";
			}

			return resType;
		}
	}

}
