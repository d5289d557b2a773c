using System;

namespace com.obrotro.wi.controls
{
	/**
	* <code>SearchBoxControl</code> provides the control variables required to run 
	* any dynamic content on <code>searchBox.jsp</code>.
	*/

    public class SearchBoxControl
    {
        public System.String query;
        public bool show;

        public SearchBoxControl()
        {
            // Empty rather than null, so the box can show its value without checking for null.
            query = "";
            show = false;
        }
    }
}
