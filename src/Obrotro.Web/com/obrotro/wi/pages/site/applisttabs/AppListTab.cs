/*
 * Contract for one application-list tab: its title and id, its busy, closeable and visible flags,
 * close handling, and view-control setup that returns a bool.
 */
using System;

namespace com.obrotro.wi.pages.site.applisttabs
{
    public interface AppListTab
    {
        String getTitle();

        bool isBusy();

        String getId();

        bool isCloseable();

        bool isVisible();

        void onClose();

        bool setupViewControl();
    }
}
