/*
 * Records the set of account tasks a page may offer; because the set is hashed, allowing the same
 * task twice adds it once and the count stays one.
 */
using com.obrotro.wi.accountselfservice;

namespace com.obrotro.wi.controls
{
    public class AccountSSEntryPageControl : PageControl
    {
        private java.util.HashSet allowedTasks;

        public AccountSSEntryPageControl()
        {
            allowedTasks = new java.util.HashSet();
        }

        public virtual bool isTaskAllowed(AccountTask task)
        {
            return allowedTasks.contains(task);
        }

        public virtual void setTaskAllowed(AccountTask task)
        {
            allowedTasks.add(task);
        }

        public virtual int getAllowedTasksCount()
        {
            return allowedTasks.size();
        }
    }
}
