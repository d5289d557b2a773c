/*
 * Carries the outcome of a page action: whether the form should be shown again, plus an optional
 * status message. The one-argument constructors default the message to null or the flag to false.
 */
using java.util;
using com.obrotro.wing;

namespace com.obrotro.wi.mvc
{
    public class ActionState
    {
        bool showForm;
        StatusMessage statusMessage;
        public ActionState(bool showForm, StatusMessage statusMessage)
        {
            this.showForm = showForm;
            this.statusMessage = statusMessage;
        }
        public ActionState(bool showForm)
            : this(showForm, null)
        {
        }
        public ActionState(StatusMessage statusMessage)
            : this(false, statusMessage)
        {
        }

        public virtual bool getShowForm()
        {
            return this.showForm;
        }

        public virtual StatusMessage getStatusMessage()
        {
            return this.statusMessage;
        }
    }
}
