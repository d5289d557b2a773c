using System;

namespace com.obrotro.wi.clientdetect
{
    /// <summary>
    /// What the wizard found of the native client's scripting object (ICO), as the codes the
    /// wizard reports: "0" not present, "1" too old, "2" present with pass-through, "3"
    /// present without. The instances are unique.
    /// </summary>
    public sealed class IcoStatus
    {
        public static readonly IcoStatus NOT_PRESENT = new IcoStatus("0");
        public static readonly IcoStatus OLD = new IcoStatus("1");
        public static readonly IcoStatus PASSTHROUGH = new IcoStatus("2");
        public static readonly IcoStatus NOT_PASSTHROUGH = new IcoStatus("3");

        private static readonly IcoStatus[] VALUES = { NOT_PRESENT, OLD, PASSTHROUGH, NOT_PASSTHROUGH };

        private String code;

        private IcoStatus(String code)
        {
            this.code = code;
        }

        public override String ToString()
        {
            return code;
        }

        /// <summary> The status of a code; null for null or an unknown code.</summary>
        public static IcoStatus getIcoStatusFromString(String s)
        {
            for (int i = 0; i < VALUES.Length; i++)
            {
                if (VALUES[i].code.Equals(s))
                {
                    return VALUES[i];
                }
            }
            return null;
        }
    }
}
