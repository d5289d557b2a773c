/*
 * Page control for the logged-out page, holding one flag for whether a close-window option is
 * shown; the flag starts false.
 */
namespace com.obrotro.wi.controls
{
    public class LoggedoutPageControl : PageControl
    {
        private bool showCloseWindow;

        public virtual bool getShowCloseWindow()
        {
            return showCloseWindow;
        }

        public virtual void setShowCloseWindow(bool value)
        {
            showCloseWindow = value;
        }

        public LoggedoutPageControl()
        {
            showCloseWindow = false;
        }
    }
}
