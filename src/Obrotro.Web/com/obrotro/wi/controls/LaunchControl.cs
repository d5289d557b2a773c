/*
 * Carries one redirect URL for a launch, which is null until set.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class LaunchControl
    {
        public String redirectUrl;

        public LaunchControl()
        {
            redirectUrl = null;
        }
    }
}
