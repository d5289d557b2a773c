using System;
using com.obrotro.authentication.tokens;

namespace com.obrotro.authentication.web
{
  /// ***************************************************************************
  ///
  /// The authentication state of the current request's session as the pages see it:
  /// the queue of authentication pages still to visit, the parameters of the current
  /// one, the access token once authenticated and the URL first asked for.
  ///
  public interface AuthenticationState
  {
    void setAuthenticated(AccessToken token);

    void addPageToQueueHead(string pageName, Object parameters);

    Object getParameters();

    String getCurrentPage();

    void pageCompleted();

    bool isAuthenticated();

    AccessToken getAccessToken();

    void setInitialURL(String url);

    String getInitialURL();
  }
}
