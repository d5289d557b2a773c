using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wing;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.controls;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;

namespace com.obrotro.wi.pages.site_auth
{
	//PUBLIC CLASS
	public class JavaScript : com.obrotro.wi.pages.StandardLayout
	{
		/// <summary>
		/// Serves page scripts with cache headers, picking the low or full style from the compact
		/// layout setting.
		/// </summary>
		[JavaFlags(0)]
		public StyleControl viewControl;

		//CONSTRUCTOR
		public JavaScript(WIContext wiContext) : base(wiContext)
		{
			viewControl = new StyleControl ();

			wiContext.getWebAbstraction ().setRequestContextAttribute ( "viewControl", viewControl);
		} //constructor

		//METHODS

		[JavaFlags(4)]
		public override void setResponseCaching()
		{
			setCacheControlFor12Hours ( wiContext);

		}//setResponseCaching

		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public override bool performImp()
		{
			WebAbstraction wa = wiContext.getWebAbstraction ();

			wa.setResponseContentType ( "text/javascript; charset=UTF-8");

			if ( pageutils.Include.isCompactLayout ( wiContext))
				viewControl.currentStyle = StyleControl.Style.LOW;
			else
				viewControl.currentStyle = StyleControl.Style.FULL;
			return true;
		}//performImp

		
		/**
		* Return a header resource key entry for the browser page title.
		*/
		public override string getBrowserPageTitleKey()
		{
			return null;
		}//getBrowserPageTitleKey

		public static void  setCacheControlFor12Hours(WIContext wiContext)
		{
			string stopJavaScriptAndCssCaching = wiContext.getStaticEnvironmentAdaptor().getConfigurationValue ( "STOP_JAVASCRIPT_AND_CSS_CACHING");
			// Any value other than a case-insensitive "True" keeps caching on. Scripts are then
			// cached privately for 60*60*12 = 43200 seconds.
			if ( stopJavaScriptAndCssCaching == null || ! StringImpl.equalsIgnoreCase ( stopJavaScriptAndCssCaching, "True"))
			{
				//a private responce may have a max-age > 0 but will never be cached by shared caches, eg. proxies
				//a request will not be re-serviced before the count down on the max-age has expired
				//when validation is required (no-cache) then re-validation is performed only when necessary
				//see RFC 2616 for more on cache control
				wiContext.getWebAbstraction().appendResponseHeader("Cache-Control", "private, max-age=" + 60 * 60 * 12); //12 hours
			}
			else
			{
				//Set NoCaching, to stop static content caching.
				wiContext.getWebAbstraction().setNoCaching();
			}
		}
	} // end page
} // end package
