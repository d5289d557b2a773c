using com.obrotro.authentication.tokens;

using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.types;

using com.obrotro.wing;
using com.obrotro.wing.types;

namespace com.obrotro.wi.util
{
/// <summary>Performs the check to see if a specified access token is valid.
/// <p/>
/// @since 4.0
/// </summary>
public class WIAccessTokenValidator : AccessTokenValidator
{
  /// <summary>
  /// Public so that the PNA subclass can read it directly.
  /// </summary>
  public AuthenticationConfiguration authConfig = null;
	
  private AccessTokenValidator chained = null;

  /// <summary>Creates a new WIAccessTokenValidator
  /// </summary>
  /// <param name="authConfig">the authentication configuration to use
  /// </param>
  public WIAccessTokenValidator(AuthenticationConfiguration authConfig)
	{
    if (authConfig == null)
		{
      throw new java.lang.IllegalArgumentException("Authentication configuration cannot be null");
    }
		
    this.authConfig = authConfig;
  }
	
	/// <summary>Creates a new WIAccessTokenValidator
  /// </summary>
  /// <param name="authConfig">the authentication configuration to use
  /// </param>
	/// <param name="validator">the chained AccessTokenValidator to check if Explicit passes
	///                           and we have an Explicit token from the client.
  /// </param>
  public WIAccessTokenValidator(AuthenticationConfiguration authConfig, AccessTokenValidator validator)
		:this(authConfig)
	{
    // A null validator is allowed, but checkAccessTokenWithExpiry then throws for explicit
    // credential tokens.
    this.chained = validator;
  }

  /// <summary>Performs the auth method-specific check of a domain-password tuple 
  /// </summary>
  /// <param name="am">The auth method used for the check
  /// </param>
  /// <param name="token">The credentials
  /// </param>
  /// <returns> SUCCESS or FAILED, representing the check of domain if configured
  /// </returns>
  private AccessTokenValidationResult validateCredentials(AuthMethod am, UserDomainPasswordCredentials token)
	{
    var result = AccessTokenValidationResult.FAILED;
    var credsFormat = am.getCredentialFormat();
		
    if (credsFormat == CredentialFormat.ALL || credsFormat == CredentialFormat.DOMAIN_USERNAME)
		{
      // A null domain fails only when domains are restricted.
      if (am.getDomainsRestricted())
			{
        System.String domain = token.getDomain();
				
        if (domain != null && am.isValidDomain(domain))
				{
          result = AccessTokenValidationResult.SUCCESS;
        }
      }
      else
			{
        result = AccessTokenValidationResult.SUCCESS;
      }
    }
		
    return result;
  }
	
	/// <summary>Performs the auth method-specific check of a UPN 
  /// </summary>
  /// <param name="am">The auth method used for the check
  /// </param>
  /// <param name="token">The credentials
  /// </param>
  /// <returns> SUCCESS or FAILED, representing the check of UPN if configured
  /// </returns>
  private AccessTokenValidationResult validateCredentials(AuthMethod am, UPNCredentials token)
	{
    var result = AccessTokenValidationResult.FAILED;
    var credsFormat = am.getCredentialFormat();
		
    if (credsFormat == CredentialFormat.ALL || credsFormat == CredentialFormat.UPN)
		{
      // If the list of UPN suffixes is empty, any suffix is accepted.
      if (am.getUPNSuffixes().size() > 0)
			{
        System.String fullDomain = token.getFullDomain();
				
        if (fullDomain != null && am.isValidUPNSuffix(fullDomain))
				{
          result = AccessTokenValidationResult.SUCCESS;
        }
      }
      else
			{
        result = AccessTokenValidationResult.SUCCESS;
      }
    }
		
    return result;
  }
	
	/// <summary>Performs the auth method-specific check of NDS credentials 
  /// </summary>
  /// <param name="ndsAuth">The explicit NDS auth method configuration to use.
  /// </param>
  /// <param name="token">The credentials
  /// </param>
  /// <returns> SUCCESS or FAILED result of the context name check from the auth method
	/// </returns>
  private AccessTokenValidationResult validateCredentials(ExplicitNDSAuth ndsAuth, NDSCredentials token)
	{
    var result = AccessTokenValidationResult.FAILED;

    // they are only provided if the nds contexts are restricted for login 
    if (ndsAuth.getContextList().size() > 0)
		{
      System.String context = token.getContext();

      // if they were provided, and are invalid the login fails 
      if (context != null && ndsAuth.isValidContext(context))
			{
        result = AccessTokenValidationResult.SUCCESS;
      }
    }
    else
		{
      result = AccessTokenValidationResult.SUCCESS;
    }
		
    return result;
  }
	
	/// <summary>Performs the auth method-specific check of a Windows token
  /// </summary>
  /// <param name="auth">The auth method used for the check
  /// </param>
  /// <param name="token">The Windows Token
  /// </param>
  /// <returns> SUCCESS or FAILED, representing the check of domain if configured
  /// </returns>
  private AccessTokenValidationResult validateCredentials(AuthMethod auth, WindowsToken token)
	{
    var result = AccessTokenValidationResult.FAILED;
		
    // Uses the short domain from the Windows token rather than a full one.
    if (auth.getDomainsRestricted())
		{
      System.String domain = token.getShortDomain();
			
      if (domain != null && auth.isValidDomain(domain))
			{
        result = AccessTokenValidationResult.SUCCESS;
      }
    }
    else
		{
      result = AccessTokenValidationResult.SUCCESS;
    }

    return result;
  }
	
	/// <summary>  
  /// </summary>
  /// <returns> true if the Explicit authentication oath is available
	/// </returns>
  public virtual bool  isExplicitAvailable()
	{
    //Explicit authentication is available upon enable or when using authpoint
    var enabled = (authConfig.isEnabledMethod("Explicit") || authConfig.getAuthPoint().isAGAuthPoint()) ? 1 : 0;
		
    return enabled != 0;
  }
	
	/// <summary>  
  /// </summary>
  /// <returns> AuthMethod for the Explicit authentication method, or null if Explicit is not available
	/// </returns>
  public virtual AuthMethod getExplicitAuthMethod()
	{
		AuthMethod explicitAuthMethod = (AuthMethod) authConfig.getMethod("Explicit");
		return explicitAuthMethod;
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
  public virtual AccessTokenValidity checkAccessTokenWithExpiry(AccessToken token)
	{
    // This check comes before any validation, so a missing chained validator fails with an
    // exception for these token types, even where local checks would fail anyway.
    if (token is UserDomainPasswordCredentials || token is UPNCredentials ||
        token is NDSCredentials)
		{
      if (chained == null)
			{
        throw new java.lang.IllegalStateException("Must have a chained validator for explicit tokens");
      }
    }
    
    var accessTokenResult = checkAccessTokenImpl(token);
    
    // The chained result is returned only after the local checks pass, and it replaces the local
    // SUCCESS.
    if (accessTokenResult.isSuccess() && chained != null)
		{
      return chained.checkAccessTokenWithExpiry(token);
    }
    
    return new AccessTokenValidity(accessTokenResult);
  }

  /// <summary> Checks a roaming user's token as checkAccessTokenWithExpiry does; after the
  /// local checks a chained WebPN checks it with the user's account information.
  /// </summary>
  public virtual AccessTokenValidity checkAccessTokenWithAccountInfo(com.obrotro.authentication.tokens.SIDBasedToken token)
	{
    AccessToken accessToken = (AccessToken) token;
    if (chained == null)
		{
      throw new java.lang.IllegalStateException("Must have a chained validator for explicit tokens");
    }

    var accessTokenResult = checkAccessTokenImpl(accessToken);

    if (accessTokenResult.isSuccess())
		{
      return (chained is com.obrotro.wing.webpn.WebPN) ? ((com.obrotro.wing.webpn.WebPN) chained).checkAccessTokenWithAccountInfo(token) : chained.checkAccessTokenWithExpiry(accessToken);
    }

    return new AccessTokenValidity(accessTokenResult);
  }

  /// <summary> Checks the validity of the access token and returns the result. The
  /// checking is done based on the authentication configuration that
  /// sets this up.
  /// </summary>
  /// <param name="token">The token to check.
  /// </param>
  /// <returns>How long the token is valid or AccessTokenValidity.TOKEN_INVALID
	///         if the token is invalid.
  /// </returns>
  /// <throws>  SourceIOException If the validation source has problems with the query </throws>
  public virtual AccessTokenValidationResult checkAccessTokenImpl(AccessToken token)
	{
    var result = AccessTokenValidationResult.FAILED;
		
    // the specified tokens must have explicit enabled 
    if ((token is UserDomainPasswordCredentials || token is UPNCredentials) && isExplicitAvailable())
		{
      // m can be null, for example when availability comes from the auth point alone. The token
      // then fails here unless an override supplies the method.
      var m = getExplicitAuthMethod();

      if (m == null)
			{
        result = AccessTokenValidationResult.FAILED;
      }
      else if (token is UserDomainPasswordCredentials)
			{
        result = this.validateCredentials(m, (UserDomainPasswordCredentials) token);
      }
      else
			{
        result = this.validateCredentials(m, (UPNCredentials) token);
      }
    }
    else if (token is NDSCredentials && authConfig.isEnabledMethod("Explicit"))
		{
      var m = authConfig.getMethod("Explicit");

      if (m is ExplicitNDSAuth)
			{
        var ndsAuth = (ExplicitNDSAuth) m;
        result = this.validateCredentials(ndsAuth, (NDSCredentials) token);
      }
    }
    else if (token is GuestToken && authConfig.isEnabledMethod("Anonymous"))
		{
      result = AccessTokenValidationResult.SUCCESS;
    }
    else if (token is WindowsToken)
		{
      // When more than one method is enabled, certificate SSO is checked first, then SSO, then
      // certificate, and only the first enabled one is used.
      AuthMethod m = null;

      if (authConfig.isEnabledMethod("CertificateSingleSignOn"))
			{
        m = authConfig.getMethod("CertificateSingleSignOn");
      }
      else if (authConfig.isEnabledMethod("SingleSignOn"))
			{
        m = authConfig.getMethod("SingleSignOn");
      }
      else if (authConfig.isEnabledMethod("Certificate"))
			{
        m = authConfig.getMethod("Certificate");
      }

      if (m != null)
			{
        result = this.validateCredentials(m, (WindowsToken) token);
      }
    }
		
    return result;
  }
}
}
