namespace com.obrotro.wi.pageutils {
  public class PageHistory {
    public PageHistory() {
    }

    /// <summary>
    /// Stacks longer than this are trimmed from the oldest end each time they are read, so at most
    /// 20 entries survive.
    /// </summary>
    private static int MAX_PAGE_STACK_SIZE = 20;
    private const System.String SV_PAGE_HISTORY = "GALRETIA_PageHistory";
    private const System.String SV_PAGE_LOCATION = "GALRETIA_PageLocation";
    private const System.String SV_START_PAGE = "GALRETIA_StartPage";

    /// <summary> Initialize the page history.  If the stacks don't exist
		/// in the session, or the user has moved between the login and
		/// site pages, create them.  </summary>
    public static void initPageHistory(com.obrotro.wi.mvc.WebAbstraction web) {
      System.Collections.ArrayList pageHistory = getPageStack(web, SV_PAGE_HISTORY);
      System.Collections.ArrayList startPageHistory = getPageStack(web, SV_START_PAGE);

      PageLocation savedLocation = (PageLocation)web.getSessionAttribute(SV_PAGE_LOCATION);
      PageLocation loc = (Include.isLoggedIn(web) ? PageLocation.SITE : PageLocation.AUTH);
      // Moving between the login and site areas discards the visited-page stack, so a back
      // navigation never crosses that boundary. The post-login stack is kept across the switch.
      if (pageHistory == null || (savedLocation != loc)) {
        pageHistory = new System.Collections.ArrayList();
        web.setSessionAttribute(SV_PAGE_HISTORY, pageHistory);
        web.setSessionAttribute(SV_PAGE_LOCATION, loc);
      }

      if (startPageHistory == null) {
        startPageHistory = new System.Collections.ArrayList();
        web.setSessionAttribute(SV_START_PAGE, startPageHistory);
      }
    }

    /// <summary> Clear and re-initialise a stack of pages that the user should be redirected
    /// to in order after a successful login.
    /// @param web		A web abstraction object.
    /// @param pageUrl	Page to redirect the user to after login.
    /// </summary>
    public static void setInitialPostLoginPage(com.obrotro.wi.mvc.WebAbstraction web, System.String pageUrl) {
      System.Collections.ArrayList startPageHistory = getPageStack(web, SV_START_PAGE);

      // With no stack in the session, a new one is created and stored so the landing page is not
      // lost.
      if (startPageHistory == null) {
        startPageHistory = new System.Collections.ArrayList();
        web.setSessionAttribute(SV_START_PAGE, startPageHistory);
      } else {
        // Remove any previous landing pages
        startPageHistory.Clear();
      }

      // Record the new landing page
      startPageHistory.Add(pageUrl);
    }

    /// <summary>
    /// This is used to redirect the user to a second landing page
    /// if required.
    /// @param web		A web abstraction object.
    /// @param pageUrl	Page to redirect the user to.
    /// </summary>
    public static void addToPostLoginPages(com.obrotro.wi.mvc.WebAbstraction web, System.String pageURL) {
      // Set the page to redirect to after the set of post login pages.
      System.Collections.ArrayList startPageHistory = getPageStack(web, SV_START_PAGE);

      System.String startPage = "";
      // Only the most recent entry is compared, so the same URL is not pushed twice in a row. This
      // assumes the post-login stack already exists in the session.
      if (startPageHistory.Count >= 1) {
        startPage = startPageHistory[startPageHistory.Count - 1].ToString();
      }

      if (!com.obrotro.wing.util.Strings.equalsIgnoreCase(pageURL, startPage)) {
        startPageHistory.Add(pageURL);
      }
    }

    /// <summary> Retrieve the page to redirect to after a successful login.
    /// @return Page to redirect to after login.
    /// </summary>
    public static System.String getNextPostLoginPage(com.obrotro.wi.mvc.WebAbstraction web) {
      System.String nextPage = null;
      System.Collections.ArrayList startPageHistory = getPageStack(web, SV_START_PAGE);
      // The post-login stack is used last-in, first-out: each call removes the entry it returns.
      // It returns null once the stack is empty.
      if (startPageHistory.Count >= 1) {
        nextPage = startPageHistory[startPageHistory.Count - 1].ToString();
        startPageHistory.RemoveAt(startPageHistory.Count - 1);
      }
      return nextPage;
    }

    /// <summary> Add the current page URL to the history. </summary>
    public static void recordCurrentPageURL(com.obrotro.wi.mvc.WebAbstraction web) {
      //
      // record page URL
      //
      System.String reqUrlStr = web.getRequestPath();
      System.Collections.ArrayList pageHistory = getPageStack(web, SV_PAGE_HISTORY);

      System.String lastEntry = "";
      if (pageHistory.Count >= 1) {
        lastEntry = pageHistory[pageHistory.Count - 1].ToString();
      }

      // Consecutive visits to the same path, compared ignoring case, are recorded only once, so a
      // refresh does not add a duplicate entry.
      if (!com.obrotro.wing.util.Strings.equalsIgnoreCase(reqUrlStr, lastEntry)) {
        pageHistory.Add(reqUrlStr);
      }
    }
    
    /// <summary> 
    /// Return the last page the user visited.
    /// 
    /// NOTE: The page history is shared by the
    /// login and WI pages.
    /// 
    /// @return Last page the user visited.
    /// </summary>
    public static System.String getCurrentPageURL(com.obrotro.wi.mvc.WebAbstraction web) {
      return getCurrentPageURL(web, false);
    }

    /// <summary> 
    /// Return the last page visited and, if pop
    /// is set, remove it from the page history.
    /// 
    /// Used when authentication fails.  So the
    /// user does not enter a redirect loop.
    /// 
    /// @return Last page visited by user.
    /// </summary>
    public static System.String getCurrentPageURL(com.obrotro.wi.mvc.WebAbstraction web, bool pop) {
      System.String pageURLStr = null;
      System.Collections.ArrayList pageHistory = getPageStack(web, SV_PAGE_HISTORY);
      // The top of the stack is the current page. With an empty history, a logged-in user gets the
      // next post-login page, which may be null, and anyone else gets the login page under /auth/.
      if (pageHistory.Count >= 1) {
        pageURLStr = pageHistory[pageHistory.Count - 1].ToString();
        if (pop == true) {
          pageHistory.RemoveAt(pageHistory.Count - 1);
        }
      } else if (Include.isLoggedIn(web)) {
        pageURLStr = getNextPostLoginPage(web);
      } else {
        pageURLStr = new System.Text.StringBuilder().Append(web.getApplicationPath()).Append("/auth/").Append(com.obrotro.wi.pageutils.Constants.PAGE_LOGIN).ToString();
      }

      return pageURLStr;
    }

    /// <summary>
    /// Verifies if the last page visited by the user using the client device is preference's page.
    /// 
    /// This flag is then used to redirect the user to landing page in case of successful login.
    /// </summary>
    public static bool isRequestFromLandingPage(com.obrotro.wi.mvc.WebAbstraction web) {
      System.Collections.ArrayList pageHistory = getPageStack(web, SV_PAGE_HISTORY);

      // Clone the array list. so that we don't take out the page
      // just get a copy of the flipside of the stack.
      System.Collections.ArrayList cloneStack = (System.Collections.ArrayList)pageHistory.Clone();

      System.String lastPage = null;
      // The entry just below the top is the page visited before the current one. With fewer than
      // two entries, lastPage stays null and the result is false.
      if (cloneStack.Count >= 2) {
        lastPage = cloneStack[pageHistory.Count - 2].ToString();
      }

      System.String applicationPreferencesPage = new System.Text.StringBuilder().Append(web.getApplicationPath()).Append("/site/").Append(com.obrotro.wi.pageutils.Constants.PAGE_PREFERENCES).ToString();
      bool fromAppPreferencesPage = applicationPreferencesPage.Equals(lastPage, System.StringComparison.OrdinalIgnoreCase);

      return fromAppPreferencesPage;
    }

    /// <summary>
    /// Resturn the user to the last page they visited.
    /// @param wiContext WIContext.
    /// @param queryStr		Query string.
    /// </summary>
    public static void redirectToLastPage(com.obrotro.wi.mvc.WIContext wiContext, System.String queryStr) {
      //
      // Get the WebAbstraction Object
      //
      com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();

      //
      // Get and remove the last page visted.
      //
      System.Collections.ArrayList pageHistory = getPageStack(web, SV_PAGE_HISTORY);
      // Popping the current page first makes the following read return the page before it.
      if (pageHistory.Count >= 1) {
        pageHistory.RemoveAt(pageHistory.Count - 1);
      }

      //
      // Get the top of page history.
      //
      System.String lastPageURL = getCurrentPageURL(web);
      redirectToPage(wiContext, lastPageURL, queryStr);
    }

    /// <summary>
    /// Redirect the user to the current page in the page history.  (Doesn't look back.)
    /// @param wiContext WIContext
    /// </summary>
    public static void redirectToCurrentPage(com.obrotro.wi.mvc.WIContext wiContext) {
      //
      // Get the WebAbstraction Object
      //
      com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();

      System.String lastPageURL = getCurrentPageURL(web);
      redirectToPage(wiContext, lastPageURL, "");
    }

    /// <summary>
    /// Redirects the user to the home page.  If the
    /// user is logged in, they are sent to applist or, in a
    /// direct launch environment, direct launch page.
    /// If the user has not logged in, they are sent to the login page.
    /// </summary>
    public static void redirectToHomePage(com.obrotro.wi.mvc.WIContext wiContext, System.String queryStr) {
      redirectToPage(wiContext, null, queryStr);
    }

    /// <summary>
    /// Redirects the user to the specified page, or if NULL, the home page.
    /// </summary>
    private static void redirectToPage(com.obrotro.wi.mvc.WIContext wiContext, System.String redirectURL, System.String queryStr) {
      //
      // Get the WebAbstraction Object
      //
      com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();

      // A null URL means "home": direct launch or the application list after login, or the login
      // page before it.
      if (Include.isLoggedIn(web)) {
        // If no URL is given, redirect to applist page instead.
        if (redirectURL == null) {
          if (LaunchUtilities.getDirectLaunchModeInUse(wiContext)) {
            redirectURL = com.obrotro.wi.pageutils.Constants.PAGE_DIRECT_LAUNCH;
          } else {
            redirectURL = com.obrotro.wi.pageutils.Constants.PAGE_APPLIST;
          }
        }
      } else {
        // Not logged in, redirect to login page.
        if (redirectURL == null) {
          redirectURL = com.obrotro.wi.pageutils.Constants.PAGE_LOGIN;
        }
      }

      // Add the query string, if any.
      redirectURL = (new System.Text.StringBuilder().Append(redirectURL).Append(queryStr).ToString());

      //
      // Send back the redirect URL.
      //
      web.clientRedirectToUrl(redirectURL);
    }

    /// <summary> Retrieve the page stack from the session.  If the
    /// stack being retrieved is too big, trim it to
    /// the max length.  </summary>
    private static System.Collections.ArrayList getPageStack(com.obrotro.wi.mvc.WebAbstraction web, System.String type) {
      System.Collections.ArrayList pageArr = (System.Collections.ArrayList)web.getSessionAttribute(type);
      if (pageArr != null) {
        // Trimming removes entries from index 0, the oldest end, and changes the stored session
        // list itself.
        while (pageArr.Count > MAX_PAGE_STACK_SIZE) {
          pageArr.RemoveAt(0);
        }
      }
      return pageArr;
    }

  }
}
