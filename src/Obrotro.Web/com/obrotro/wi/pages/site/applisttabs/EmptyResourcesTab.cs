using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.site.applisttabs
{
    /// <summary>  Empty tab - no application items.
	/// 
	/// </summary>
    public class EmptyResourcesTab : AppListTab
    {
        /// <summary>Constructor.</summary>
        public EmptyResourcesTab(ApplistPageControl viewControl, WIContext wiContext)
        {
            this.viewControl = viewControl;
            this.wiContext = wiContext;
        }

        /// <summary>Gets title of the tab
        /// </summary>
        public virtual System.String getTitle()
        {
            // Title comes from the "ScreenTitleApp" string resource of the current context.
            return wiContext.getString("ScreenTitleApp");
        }

        /// <summary>Gets ID of the tab
        /// 
        /// </summary>
        /// <returns>The tab ID
        /// </returns>
        public virtual System.String getId()
        {
            // Fixed id, so an AppListTabSet holds at most one of these tabs.
            return "EmptyTab";
        }

        /// <summary>Determine if tab is busy
        /// </summary>
        /// <returns>boolean</returns>
        public virtual bool isBusy()
        {
            return false;
        }

        /// <summary>Determine if tab is closeable</summary>
        /// <returns>boolean</returns>
        public virtual bool isCloseable()
        {
            return false;
        }

        /// <summary>Implement for close event handling</summary>
        public virtual void onClose()
        {
        }

        /// <summary>Determine if tab is visible, not closed - this an empty state
        /// so always visible
        /// </summary>
        /// <returns>boolean</returns>
        public virtual bool isVisible()
        {
            return true;
        }


        /// <summary>Set up view control
        /// 
        /// </summary>
        /// <returns>true
        /// </returns>
        public virtual bool setupViewControl()
        {
            // The message key depends on the user, so it is looked up every time the view is set
            // up rather than once in the constructor.
            viewControl.messageKey = ApplistUtils.getEmptyMessageKeyForUser(wiContext);
            return true;
        }

        private ApplistPageControl viewControl;
        private WIContext wiContext;
    }
}
