/*
 * Public fields describing a page's layout: page-kind flags, embedded and lightbox flags, a
 * LayoutMode, the browser title and the form action. The flags start false, the mode ADVANCED, the
 * title empty and the form action null.
 */
using System;

using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{
    public class LayoutControl
    {
        public bool isLoginPage;
        public bool isAppListPage;
        public bool embeddedLayout;
        public bool hasLightbox;

        public LayoutMode layoutMode;

        public String browserTitle;
        public String formAction;

        public LayoutControl()
        {
            isLoginPage = false;
            isAppListPage = false;
            embeddedLayout = false;
            hasLightbox = false;

            layoutMode = LayoutMode.ADVANCED;

            browserTitle = "";
            formAction = null;
        }
    }
}
