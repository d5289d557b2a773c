/*
 * Dialog page state holding a system PIN string that starts empty; the setter stores any value,
 * including null.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class ChangePinSystemPageControl : DialogPageControl
    {
        private String systemPin;

        public ChangePinSystemPageControl()
        {
            systemPin = "";
        }

        public virtual String getSystemPin()
        {
            return systemPin;
        }

        public virtual void setSystemPin(String systemPin)
        {
            this.systemPin = systemPin;
        }
    }
}
