/*
 * Result of an attempt to obtain an access token. It holds either the token or an error described
 * by a message type and key, plus flags for which input (username, domain or context) was invalid.
 * It also keeps the username and domain that were tried. Fields are set only in the constructor.
 */
using com.obrotro.wing;
using com.obrotro.authentication.tokens;
namespace com.obrotro.wi.pageutils {
public class AccessTokenResult
{
    private AccessToken accessToken = null;
    
    private MessageType messageType = null;
    
    private string messageKey = null;
    
    private bool invalidUsername = false;
    
    private bool invalidDomain = false;
    
    private bool invalidContext = false;
    
    private string username = null;
    
    private string domain = null;
    
    /// <summary>
    /// Success result with no message and all invalid flags false; passing a null token here
    /// throws, because it counts as an error without a message.
    /// </summary>
    public AccessTokenResult(AccessToken accessToken) : this(accessToken, null, null, false, false, false, null, null) {
        }
    
    /// <summary>
    /// All fields are assigned before the check because isError reads the stored token. A null
    /// token with a null message type or key throws IllegalArgumentException.
    /// </summary>
    public AccessTokenResult(AccessToken accessToken, MessageType messageType, string messageKey, bool invalidUsername, bool invalidDomain, bool invalidContext, string username, string domain) {
        this.accessToken = accessToken;
        this.messageType = messageType;
        this.messageKey = messageKey;
        this.invalidUsername = invalidUsername;
        this.invalidDomain = invalidDomain;
        this.invalidContext = invalidContext;
        this.username = username;
        this.domain = domain;
        if (isError()) {
            if (messageType == null || messageKey == null) {
                throw new java.lang.IllegalArgumentException("Must have a message when there is an error");
            }
        }
    }
    
    /// <summary>
    /// Error result: the token is passed as null, so a message type and key are required, and
    /// invalidContext is always false.
    /// </summary>
    public AccessTokenResult(MessageType messageType, string messageKey, bool invalidUsername, bool invalidDomain, string username, string domain) : this(null, messageType, messageKey, invalidUsername, invalidDomain, false, username, domain) {
        
    }
    
    public virtual AccessToken getAccessToken() {
        return accessToken;
    }
    
    public virtual string getDomain() {
        return domain;
    }
    
    public virtual string getMessageKey() {
        return messageKey;
    }
    
    public virtual MessageType getMessageType() {
        return messageType;
    }
    
    public virtual string getUsername() {
        return username;
    }
    
    /// <summary>
    /// Whether a result is an error depends only on the token being absent, not on any of the
    /// invalid flags.
    /// </summary>
    public virtual bool isError() {
        return (accessToken == null);
    }
    
    public virtual bool isInvalidContext() {
        return invalidContext;
    }
    
    public virtual bool isInvalidDomain() {
        return invalidDomain;
    }
    
    public virtual bool isInvalidUsername() {
        return invalidUsername;
    }
}
}
