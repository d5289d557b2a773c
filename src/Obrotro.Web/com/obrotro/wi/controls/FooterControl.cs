/*
 * Holds the footer text for a page, starting as an empty string; the setter stores any value, null
 * included.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class FooterControl
    {
        String footerText;

        public virtual String getFooterText()
        {
            return footerText;
        }

        public virtual void setFooterText(String value)
        {
            footerText = value;
        }

        public FooterControl()
        {
            footerText = "";
        }
    }
}
