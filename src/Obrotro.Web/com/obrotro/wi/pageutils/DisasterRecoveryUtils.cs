/*
 * Tracks which entry of the application-wide WebPN list the current session uses, keeping its
 * position in a session attribute where an absent value means index 0. Any nonzero index counts as
 * disaster recovery being in use. When roaming users are enabled, identity lookup is tried on the
 * first WebPN; if that source is unavailable, the session is moved to the second one, or an error
 * message is returned when there is no second one.
 */
using com.obrotro.authentication.tokens;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.webpn;
using java.lang;


namespace com.obrotro.wi.pageutils
{
	public class DisasterRecoveryUtils
    {
        /// <summary>
        /// Returns null on success or when roaming is off; a non-null StatusMessage always carries
        /// the GeneralCredentialsFailure error.
        /// </summary>
        public static StatusMessage fillInUserIdentityInfoIfNeeded(WIContext wiContext, SIDBasedToken sidBasedToken)
        {
            if (wiContext.getConfiguration().isRoamingUserEnabled())
            {
                java.util.List webPNs = getWebPNs(wiContext);
                try
                {
                    //fillInUserIdentityInfo for the current WebPN
                    WebPN currentWebPN = (WebPN)webPNs.get(0);
                    // Uses the first list entry regardless of the index the session currently
                    // holds.
                    currentWebPN.fillInUserIdentityInfo(sidBasedToken);
                }
                catch (SourceUnavailableException sue)
                {
                    // With two or more WebPNs the failure is absorbed by switching the session to
                    // index 1 and returning null.
                    if (webPNs.size() > 1)
                    {
                        //mark the second WebPN as being used
                        setWebPNIndex(wiContext, 1);
                    }
                    else
                    {
                        //there are no extra WebPN then inform the user
                        return new StatusMessage(MessageType.ERROR, "GeneralCredentialsFailure");
                    }
                }
                catch (SourceIOException ex)
                {
                    return new StatusMessage(MessageType.ERROR, "GeneralCredentialsFailure");
                }
            }
            return null;
        }
        
        public static WebPN getWebPN(WIContext wiContext)
        {
            java.util.List webPNs = getWebPNs(wiContext);
            int index = getWebPNIndex(wiContext);
            WebPN webPN = (WebPN)webPNs.get(index);
            return webPN;
        }
        
        public static java.util.List getWebPNs(WIContext wiContext)
        {
            java.util.List webPNs = (java.util.List)wiContext.getWebAbstraction().getApplicationAttribute("WebPNs");
            return webPNs;
        }
        
        public static bool isDisasterRecoveryInUse(WIContext wiContext)
        {
            int index = getWebPNIndex(wiContext);
            return index != 0;
        }
        
        public static void setWebPN(WIContext wiContext, WebPN webPN)
        {
		    java.util.List webPNs = getWebPNs(wiContext);
		    // indexOf gives -1 for a WebPN not in the list, which setWebPNIndex stores as null, so
		    // getWebPNIndex then falls back to 0.
		    setWebPNIndex(wiContext, webPNs.indexOf(webPN));
		}
		
		private static int getWebPNIndex(WIContext wiContext)
		{
		    Integer index = (Integer)wiContext.getWebAbstraction().getSessionAttribute("WebPN");
		    int webPNIndex = index != null ? index.intValue() : 0;
		    return webPNIndex;
		}
		
		private static void setWebPNIndex(WIContext wiContext, int webPNIndex)
		{
		    wiContext.getWebAbstraction().setSessionAttribute("WebPN", webPNIndex < 0 ? null : new Integer(webPNIndex));
		}

    }
}
