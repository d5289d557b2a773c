/*
 * Carries the values needed to embed an application launch in a page as public fields that callers
 * fill in. Some text fields default to an empty string and others to null, as set in the
 * constructor. The three helpers match client parameter names exactly, using a case-sensitive
 * comparison, and return false for a null name.
 */
using System;
using com.obrotro.wing;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.controls
{
    public class AppEmbedControl
    {
        public String homePage;
        public String client;
        public String appName;
        public String icaClientClassID;
        public String rdpClientClassID;
        public String sessionDisconnected;
        public String sessionQuestionDisconnect;
        public String desiredHRES;
        public String desiredVRES;
        public ClientParams rdpParams;
        public String appSizeString;
        public String initTag;
        public String jicaCode;
        public String jicaPackages;
        public String jicaLang;
        public bool jicaUseZeroLatency;
        public String closeURL;
        public String rdpLaunchErrorKey;
        public String clientPath;
        public String JICACookie;
        public String radeClientClassID;
        public String QS;
        public String redirectUrl;

        public AppEmbedControl()
        {
            initTag = "";
            jicaLang = "";
            jicaUseZeroLatency = false;
            closeURL = null;
            rdpLaunchErrorKey = "";
            clientPath = null;
            JICACookie = "";
            redirectUrl = null;
        }

        public virtual bool isParamDesktopWidth(String paramName)
        {
            // The literal is the receiver of Equals, so a null paramName gives false instead of
            // throwing.
            return "DesktopWidth".Equals(paramName); //$NON-NLS-1$
        }

        public virtual bool isParamDesktopHeight(String paramName)
        {
            return "DesktopHeight".Equals(paramName); //$NON-NLS-1$
        }

        public virtual bool isParamRedirectDrive(String paramName)
        {
            return "AdvancedSettings2.RedirectDrives".Equals(paramName); //$NON-NLS-1$
        }
    }
}
