/*
 * Page state with one flag, false by default, that says whether the password reset success message
 * is shown.
 */
namespace com.obrotro.wi.controls
{
    public class AccountSSPasswordResetPageControl : PageControl
    {
        private bool showSuccessMessage;

        public AccountSSPasswordResetPageControl()
        {
            showSuccessMessage = false;
        }

        public virtual bool getShowSuccessMessage()
        {
            return showSuccessMessage;
        }

        public virtual void setShowSuccessMessage(bool value)
        {
            this.showSuccessMessage = value;
        }
    }
}
