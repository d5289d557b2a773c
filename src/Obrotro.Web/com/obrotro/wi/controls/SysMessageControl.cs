using System;

namespace com.obrotro.wi.controls
{
    /**
	* <code>SysMessageControl</code> provides the control variables required to run 
	* any dynamic content on <code>sysMessage.jsp</code>.
	*/

    public class SysMessageControl
    {
        private System.String message;

        /**
        * The default constructor.
        */

        public SysMessageControl()
        {
            // Null means there is no message; pages test for null, not for an empty string.
            message = null;
        }


        /**
        * Get the system message.
        *
        * @return the system message
        */

        public virtual System.String getMessage()
        {
            return message;
        }


        /**
        * Set the system message.
        *
        * @param value  the value to set
        */

        public virtual void setMessage(System.String value)
        {
            // Stored as given; passing null clears the message.
            message = value;
        }

    }
}
