/*
 * Dialog page state holding a challenge text that is null until set; the setter stores it as given
 * and performs no escaping.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class ChallengePageControl : DialogPageControl
    {
        private String radiusChallenge; // Escaped string to be display as part of the label

        public ChallengePageControl()
        {
            radiusChallenge = null;
        }

        public virtual String getRadiusChallenge()
        {
            return radiusChallenge;
        }

        public virtual void setRadiusChallenge(String radiusChallenge)
        {
            this.radiusChallenge = radiusChallenge;
        }
    }
}
