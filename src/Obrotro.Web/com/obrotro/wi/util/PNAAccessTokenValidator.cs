using com.obrotro.authentication.tokens;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.types;

namespace com.obrotro.wi.util
{
/// <summary>Performs the check to see if a specified access token is valid.
/// Just like the parent WIAccessTokenValidator but 
/// Explicit methods cannot be bypassed if always logged in Kerberos Passthrough.
/// </summary>
/// <seealso cref="WIAccessTokenValidator">
/// </seealso>
public class PNAAccessTokenValidator : WIAccessTokenValidator
{
  public PNAAccessTokenValidator(AuthenticationConfiguration authConfig)
		: base(authConfig)
	{
  }
	
	/// <summary> 
	/// </summary>
  /// <override> </override>
  /// <returns>true if the Explicit authentication oath is available 
	/// </returns>
  public override bool isExplicitAvailable()
	{
    //Explicit authentication is available upon enable or when the Sso method is not using KERBEROS-PASSTHROUGH
    System.Object ssoAuthMethod = authConfig.getMethod("SingleSignOn");
		
    // Explicit counts as available when it is enabled outright or when the SingleSignOn method
    // does not authenticate by Kerberos passthrough. The SSO method is looked up whether or not it
    // is enabled.
    var enabled = (authConfig.isEnabledMethod("Explicit") || (ssoAuthMethod != null && ((AuthMethod) ssoAuthMethod).getAuthToMPS() != MPSAuthType.KERBEROS_PASSTHROUGH)) ? 1 : 0;
		
    return enabled != 0;
  }
	
	/// <summary> 
  /// </summary>
  /// <override> </override>
  /// <returns>AuthMethod for the Explicit authentication method, or null if Explicit is not available
	/// </returns>
  public override AuthMethod getExplicitAuthMethod()
	{
    System.Object explicitAuthMethod = authConfig.getMethod("Explicit");
    if (explicitAuthMethod == null)
		{
      var ssoAuthMethod = authConfig.getMethod("SingleSignOn");
      // The SingleSignOn method stands in as the Explicit method, so its credential format and its
      // domain or suffix rules are the ones checked.
      if (ssoAuthMethod != null && ((AuthMethod) ssoAuthMethod).getAuthToMPS() != MPSAuthType.KERBEROS_PASSTHROUGH)
			{
        explicitAuthMethod = ssoAuthMethod;
      }
    }
		
    return (AuthMethod) explicitAuthMethod;
  }

  /// <summary> Checks the validity of the access token and returns the result
	/// of how long the token is valid if not found to be invalid.
  /// </summary>
  /// <param name="token">The access token to check.
  /// </param>
  /// <returns>How long the token is valid or AccessTokenValidity.TOKEN_INVALID
	///         if the token is invalid.
  /// </returns>
  /// <throws>SourceIOException If the validation source has problems with the query </throws>
  public override AccessTokenValidity checkAccessTokenWithExpiry(AccessToken token)
	{
    // The chained validator is never consulted here, so explicit tokens do not need one.
    return new AccessTokenValidity(checkAccessTokenImpl(token));
  }
}
}
