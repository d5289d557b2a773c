using System;

namespace com.obrotro.wi.controls
{
	/**
	* <code>SilentDetectionPageControl</code> provides the control variables required to run 
	* any dynamic content on <code>preDetection.jsp</code>.
	*/

    public class SilentDetectionPageControl
    {
        // flags whether or not to do silent client detection
        public bool detectEnvironment;

        // additional flags used to customize detection
        public bool detectClients;
        /// <summary>
        /// Every flag here starts false and every string starts null, since the class has no
        /// constructor.
        /// </summary>
        public bool needsReloadToKillInfoBar;
        public bool silentDetectionComplete;
        public bool showRdpClassId;
        public bool useJavaFallback;


        public System.String remoteClientToDetect;
        public System.String streamingClientToDetect;
        public System.String serverRemoteClientVersion;
        public System.String serverStreamingClientVersion;
 
      
    }
}
