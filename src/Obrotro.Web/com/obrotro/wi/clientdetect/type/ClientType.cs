using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.clientdetect.type
{
    /// <summary>
    /// The kinds of client the detection wizard looks for: remote clients (the native ICA
    /// client, the Java client, the embedded RDP client) and the streaming client. The
    /// instances are unique, so they can be compared by reference.
    /// </summary>
    public sealed class ClientType
    {
        public static readonly ClientType NATIVE = new ClientType("Native", true, MPSClientType.LOCAL_ICA);
        public static readonly ClientType JAVA = new ClientType("Java", true, MPSClientType.JAVA);
        public static readonly ClientType RDP = new ClientType("Rdp", true, MPSClientType.EMBEDDED_RDP);
        public static readonly ClientType RADE = new ClientType("Rade", false, null);

        private static readonly ClientType[] VALUES = { NATIVE, JAVA, RDP, RADE };

        private String name;
        private bool remote;
        private MPSClientType mpsClientType;

        private ClientType(String name, bool remote, MPSClientType mpsClientType)
        {
            this.name = name;
            this.remote = remote;
            this.mpsClientType = mpsClientType;
        }

        public bool isRemote()
        {
            return remote;
        }

        public bool isStreaming()
        {
            return !remote;
        }

        /// <summary> The launch client of a remote client type; null for the streaming client.</summary>
        public MPSClientType getMPSClientType()
        {
            return mpsClientType;
        }

        public override String ToString()
        {
            return name;
        }

        /// <summary> The remote client type that launches with the given client; null for null.</summary>
        public static ClientType getClientTypeFromMPSClientType(MPSClientType mpsClientType)
        {
            for (int i = 0; i < VALUES.Length; i++)
            {
                if (VALUES[i].mpsClientType != null && VALUES[i].mpsClientType == mpsClientType)
                {
                    return VALUES[i];
                }
            }
            return null;
        }

        /// <summary> The inverse of ToString, ignoring case; null for null or an unknown name.</summary>
        public static ClientType getClientTypeFromString(String s)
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
