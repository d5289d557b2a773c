namespace com.obrotro.wi.pages.site
{
	/// <summary> Used for receiving the status of launchApplication method. Indicates
	/// whether the launch was successful.
	/// 
	/// </summary>
	public class LaunchResult
    {
        /// <summary>
        /// Application doesn't exist, it may have been removed.
        /// </summary>
        public const int ERR_APP_REMOVED = -1;
        /// <summary>
        /// No client capable of handling the resource.
        /// </summary>
        public const int ERR_NO_CLIENTS = -2;
        /// <summary>
        /// No RADE client.
        /// </summary>
        public const int ERR_NO_RADE_CLIENTS = -3;
        /// <summary>
        /// A launch failed with an error message from the launch utilities.
        /// </summary>
        public const int ERR_LAUNCH_ERROR = -4;
        /// <summary>
        /// The launch type is not supported.
        /// </summary>
        public const int ERR_NOT_SUPPORTED = - 5;
		/// <summary>
		/// The launch was queued for retry. It is negative, so isSuccess() treats it as a failure.
		/// </summary>
		public const int DELAYED_LAUNCH = -6;
		public const int SUCCESS = 1;
		/// <summary> Specifies that we redirected away from the Launch Site Page and there's nothing
		/// more to do on our part other than to present a page saying "please wait".
		/// </summary>
		public const int REDIRECTED = 2;

		/// <summary>
        /// The code indicating the result of the launch.
		/// </summary>
        public int resultCode;
		/// <summary> The Url to redirect to if any
		/// 
		/// </summary>
		public string redirectUrl;
		/// <summary> The tag(s) (e.g. script code) to render in the response if any.</summary>
		public string launchTag;
		
		/// <summary> Does the result code indicate success.
		/// </summary>
		/// <returns> </returns>
		public virtual bool isSuccess()
		{
			// Only positive codes succeed: SUCCESS (1) and REDIRECTED (2). Every ERR_ code and
			// DELAYED_LAUNCH are negative.
			bool retval = (resultCode > 0);
			return retval;
		}


		/// <summary> Does the result code indicate we redirected away from the launch site
		/// page.
		/// </summary>
		/// <returns> </returns>
		public virtual bool isRedirected()
		{
			bool retval = (resultCode == REDIRECTED);
			return retval;
		}

        public LaunchResult()
        {
            // A new result defaults to success, so callers set a failure code explicitly.
            resultCode = LaunchResult.SUCCESS;
            redirectUrl = null;
			launchTag = null;
        }
	}
}
