using System;

namespace com.obrotro.wi.controls
{
    /**
	* <code>StyleControl</code> provides the control variables required to run 
	* any dynamic content on <code>styleOverride.jsp</code>.
	*/

    public class StyleControl
    {
        /**
        * Strongly typed enum of Style class.
        */

        public class Style
        {
            /// <summary>
            /// These three are the only instances, because the constructor is private, so comparing
            /// with == is enough.
            /// </summary>
            public static readonly Style FULL = new Style("FULL");
            public static readonly Style LOW = new Style("LOW");
            public static readonly Style EMBEDDED = new Style("EMBEDDED");
            private System.String name;

            private Style(System.String name)
            {
                this.name = name;
            }

            /// <summary>
            /// Returns the name given at creation, such as "FULL".
            /// </summary>
            public override System.String ToString()
            {
                return name;
            }
        }

        // current style of pages being shown, default to FULL
        public Style currentStyle;

        /**
        * The default constructor.
        */

        public StyleControl()
        {
            // set the default style to full 
            currentStyle = Style.FULL;
        }


        /// <summary>
        /// True only for FULL; the three show methods do not rule each other out.
        /// </summary>
        public virtual bool showFullStyle()
        {
            bool showStyle = currentStyle == Style.FULL;
            return showStyle;
        }


        /// <summary>
        /// EMBEDDED counts as low graphics too, so an embedded page shows both the low and the
        /// embedded style.
        /// </summary>
        public virtual bool showLowGrahicsStyle()
        {
            bool showStyle = (currentStyle == Style.LOW) || (currentStyle == Style.EMBEDDED);
            return showStyle;
        }


        public virtual bool showEmbeddedStyle()
        {
            bool showStyle = currentStyle == Style.EMBEDDED;
            return showStyle;
        }

    }
}
