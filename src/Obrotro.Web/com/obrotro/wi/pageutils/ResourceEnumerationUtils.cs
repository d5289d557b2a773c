/*
 * Looks up a resource for the user by ID, turning access-token and resource-unavailable failures
 * into a null result.
 */
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pageutils
{
	/// <summary> Utilities class that contains convenience methods for dealing with Resource Enumeration.
	/// 
	/// </summary>
	public class ResourceEnumerationUtils
    {
        public static ResourceInfo getResource(string resourceId, UserContext userContext)
        {
            ResourceInfo retVal = null;
            try
            {
                retVal = userContext.findResourceInfo(resourceId);
            }
            catch (AccessTokenException ate)
            {
            }
            catch (ResourceUnavailableException re)
            {
            }
            // A null result reaches LaunchResource, whose precondition check reports it as
            // ERR_APP_REMOVED.
            return retVal;
        }
    }
}
