/*
 * Dialog page state with one flag, false by default, that marks the password page as confirmation
 * only.
 */
namespace com.obrotro.wi.controls
{
    public class ChangePasswordPageControl : DialogPageControl
    {
        private bool confirmOnly;

        public ChangePasswordPageControl()
        {
            confirmOnly = false;
        }

        public virtual bool isConfirmationOnly()
        {
            return confirmOnly;
        }

        public virtual void setConfirmOnly(bool how)
        {
            confirmOnly = how;
        }
    }
}
