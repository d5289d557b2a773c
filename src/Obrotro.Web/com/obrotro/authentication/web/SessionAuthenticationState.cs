using System;
using System.Collections.Generic;
using com.obrotro.authentication.tokens;

namespace com.obrotro.authentication.web
{
  /// ***************************************************************************
  ///
  /// The authentication state kept in session. The current page is the page of the
  /// authentication sequence now in progress (the login page to begin with); the queue
  /// holds the pages still to come, each with its parameters. When a page completes, the
  /// head of the queue becomes current; with an empty queue the current page is the
  /// authenticated page once a token is set, else the login page again.
  /// Page names are given without extension; getCurrentPage adds it.
  ///
  public class SessionAuthenticationState
  {
    private sealed class QueuedPage
    {
      internal readonly String name;
      internal readonly Object parameters;

      internal QueuedPage(String name, Object parameters)
      {
        this.name = name;
        this.parameters = parameters;
      }
    }

    private readonly bool sslRequired;
    private readonly String authenticatedPage;
    private readonly String pageExtension;
    private readonly String loginPage;

    private LinkedList<QueuedPage> queue = new LinkedList<QueuedPage>();
    private QueuedPage current;
    private AccessToken accessToken;
    private String authId;
    private String initialURL;

    public SessionAuthenticationState(bool sslRequired, String authenticatedPage, String pageExtension, String loginPage)
    {
      this.sslRequired = sslRequired;
      this.authenticatedPage = authenticatedPage;
      this.pageExtension = pageExtension;
      this.loginPage = loginPage;
      current = new QueuedPage(loginPage, null);
    }

    public bool getSSLRequired()
    {
      return sslRequired;
    }

    public String getAuthId()
    {
      return authId;
    }

    public void setAuthId(String authId)
    {
      this.authId = authId;
    }

    public bool isAuthenticated()
    {
      return accessToken != null;
    }

    public AccessToken getAccessToken()
    {
      return accessToken;
    }

    public void setAccessToken(AccessToken token)
    {
      accessToken = token;
    }

    public String getInitialURL()
    {
      return initialURL;
    }

    public void setInitialURL(String url)
    {
      initialURL = url;
    }

    /// The page now in progress, with the extension: "explicit.aspx", or the
    /// authenticated page when authenticated and nothing is left to do.
    public String getCurrentPage()
    {
      String name = (current != null) ? current.name : (isAuthenticated() ? authenticatedPage : loginPage);
      return name + "." + pageExtension;
    }

    /// The parameters given with the current page, or null.
    public Object getParameters()
    {
      return (current != null) ? current.parameters : null;
    }

    public void addPageToQueueHead(String pageName, Object parameters)
    {
      queue.AddFirst(new QueuedPage(pageName, parameters));
    }

    public void addPageToQueueTail(String pageName, Object parameters)
    {
      queue.AddLast(new QueuedPage(pageName, parameters));
    }

    /// The current page is done: the next queued page becomes current. With none left,
    /// an authenticated session has no current authentication page and an
    /// unauthenticated one starts again at the login page.
    public void pageCompleted()
    {
      if (queue.Count > 0)
      {
        current = queue.First.Value;
        queue.RemoveFirst();
      }
      else
      {
        current = isAuthenticated() ? null : new QueuedPage(loginPage, null);
      }
    }

    /// Forgets everything: the session starts again unauthenticated at the login page.
    public void destroy()
    {
      queue.Clear();
      accessToken = null;
      authId = null;
      initialURL = null;
      current = new QueuedPage(loginPage, null);
    }
  }
}
