/*
 * Holds the five values a gateway sign-in reply carries and builds them from the reply text.
 * fromAGBasicChallenge splits the text on semicolons into key=value pairs, decodes each value and
 * passes the resulting table to fromHashMap, which picks out the known keys and applies the
 * password rule.
 */
using System;
using System.Collections;
using System.Text;
using com.ms.vjsharp.util;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.auth.age.types
{
    public class HeaderParameters
    {
	    private String username;
	    private String password;
	    private String domain;
	    private String ageSessionId;
	    private String ageProtocolVersion;

	    public HeaderParameters(String username, String password, String domain, String ageSessionId, String ageProtocolVersion)
	    {
		    this.username = username;
		    this.password = password;
		    this.domain = domain;
		    this.ageSessionId = ageSessionId;
		    this.ageProtocolVersion = ageProtocolVersion;
	    }

        public static HeaderParameters fromHashMap(Hashtable @params, bool isPasswordRequiredFromAG)
	    {
            String username = (String)@params["username"];
            String domain = (String)@params["domain"];
            // When no password is required the password is the empty string, not null, whatever
            // the table holds; absent keys give null because the Hashtable indexer returns null
            // for them.
            String password = isPasswordRequiredFromAG ? (String)@params["password"] : "";
            String ageSessionId = (String)@params["AGESessionId"];
            String ageProtocolVersion = (String)@params["ProtocolVersion"];
		    HeaderParameters result = new HeaderParameters(username, password, domain, ageSessionId, ageProtocolVersion);
		    return result;
	    }

	    public static HeaderParameters fromAGBasicChallenge(String headerString, bool passwordRequired)
	    {
            char[] charArray = { ';' };
            String[] tokens = headerString.Split(charArray);
            Hashtable paramsHash = new Hashtable();
            for (int i=0; i<tokens.Length; i++) {
                String token = tokens[i].Trim();
                int equals = token.IndexOf('=');
                // Only the first '=' splits a pair, and equals > 0 skips tokens with no '=' or an
                // empty key such as "=x"; a repeated key keeps its last value.
                if (equals > 0) {
                    paramsHash[token.Substring(0, equals)] = decodeHeaderValue(token.Substring(equals+1));
                }
            }
            return fromHashMap(paramsHash, passwordRequired);
	    }
	
	    // property accessors -----------------------------------------------------
	
	    public String getUsername()
	    {
		    return username;
	    }
	
	    public void setUsername(String username)
	    {
		    this.username = username;
	    }
	
	    public String getPassword()
	    {
		    return password;
	    }
	
	    public void setPassword(String password)
	    {
		    this.password = password;
	    }
	
	    public String getDomain()
	    {
		    return domain;
	    }
	
	    public void setDomain(String domain)
	    {
		    this.domain = domain;
	    }
	
	    public String getAgeSessionId()
	    {
		    return ageSessionId;
	    }
	
	    public void setAgeSessionId(String ageSessionId)
	    {
		    this.ageSessionId = ageSessionId;
	    }
	
	    public String getAgeProtocolVersion()
	    {
		    return ageProtocolVersion;
	    }
	
	    public void setAgeProtocolVersion(String ageProtocolVersion)
	    {
		    this.ageProtocolVersion = ageProtocolVersion;
	    }
	
	    // utility methods --------------------------------------------------------

        private static String decodeHeaderValue(String encoded)
        {
            String result;
            // A value must be wrapped in double quotes; the text between them is Base64-decoded
            // and read as UTF-8, while an unquoted value such as abc becomes null.
            if (encoded.StartsWith("\"") && encoded.EndsWith("\"")) {
                sbyte[] decoded = Base64Codec.decode(encoded.Substring(1, encoded.Length - 1 - 1));
                try {
                    result = System.Text.Encoding.UTF8.GetString(Utilities.ToBytes(decoded));
                }
                catch (java.io.UnsupportedEncodingException)
                {
                    // If the UTF-8 step raises UnsupportedEncodingException, the decoded bytes are
                    // converted with Utilities.ToString instead.
                    result = Utilities.ToString(decoded);
                }
                return result;
            }
            else 
            {
                result = null;
                return result;
            }
        }
    }
}
