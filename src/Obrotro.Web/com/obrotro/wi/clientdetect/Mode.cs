using System;

namespace com.obrotro.wi.clientdetect
{
    /// <summary>
    /// How the client detection wizard runs: silently, automatically (it picks the client), or
    /// in advanced mode (the user picks). The instances are unique.
    /// </summary>
    public sealed class Mode
    {
        public static readonly Mode SILENT = new Mode("silent");
        public static readonly Mode AUTO = new Mode("auto");
        public static readonly Mode ADVANCED = new Mode("advanced");

        private static readonly Mode[] VALUES = { SILENT, AUTO, ADVANCED };

        private String name;

        private Mode(String name)
        {
            this.name = name;
        }

        public override String ToString()
        {
            return name;
        }

        /// <summary> The inverse of ToString, ignoring case; null for null or an unknown name.</summary>
        public static Mode getModeFromString(String s)
        {
            for (int i = 0; i < VALUES.Length; i++)
            {
                if (String.Equals(VALUES[i].name, s, StringComparison.OrdinalIgnoreCase))
                {
                    return VALUES[i];
                }
            }
            return null;
        }
    }
}
