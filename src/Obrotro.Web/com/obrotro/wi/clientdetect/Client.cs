/*
 * Holds a client type and three yes/no findings about it, and converts them to and from a
 * colon-separated string. getClientAsString writes the type's name and then each flag that is set.
 * getClientFromString splits on ':', resolves the first part through
 * ClientType.getClientTypeFromString and sets one flag for each later part, so whatever the first
 * writes the second reads back. Flags start false and change only through the setters or through
 * parsing.
 */
using System;
using com.obrotro.wi.clientdetect.type;

namespace com.obrotro.wi.clientdetect
{
    /// <summary>
    /// A client the detection wizard found or the user chose, with what the wizard learnt of
    /// it. As a string it is the client type followed by its flags, each after a ":":
    /// "Native", "Native:AutoDetected:Upgradeable", "Java:IncorrectZone" and so on.
    /// </summary>
    public class Client
    {
        /// <summary>
        /// The flag names are shared by writing and parsing, which keeps the two string forms in
        /// step.
        /// </summary>
        private const String AUTO_DETECTED = "AutoDetected";
        private const String INCORRECT_ZONE = "IncorrectZone";
        private const String UPGRADEABLE = "Upgradeable";

        private ClientType clientType;
        private bool autoDetected;
        private bool incorrectZone;
        private bool upgradeable;

        public Client(ClientType clientType)
        {
            // Rejecting null here means getClientAsString can call ToString on the type without a
            // check.
            if (clientType == null)
            {
                throw new java.lang.IllegalArgumentException("A client needs a client type");
            }
            this.clientType = clientType;
        }

        public virtual ClientType getClientType()
        {
            return clientType;
        }

        public virtual bool isAutoDetected()
        {
            return autoDetected;
        }

        public virtual void setAutoDetected(bool autoDetected)
        {
            this.autoDetected = autoDetected;
        }

        public virtual bool isIncorrectZone()
        {
            return incorrectZone;
        }

        public virtual void setIncorrectZone(bool incorrectZone)
        {
            this.incorrectZone = incorrectZone;
        }

        public virtual bool isUpgradeable()
        {
            return upgradeable;
        }

        public virtual void setUpgradeable(bool upgradeable)
        {
            this.upgradeable = upgradeable;
        }

        public virtual String getClientAsString()
        {
            // Flags always follow in this fixed order, whatever order they were set in: a Native
            // client with all three gives "Native:AutoDetected:IncorrectZone:Upgradeable".
            String s = clientType.ToString();
            if (autoDetected)
            {
                s += ":" + AUTO_DETECTED;
            }
            if (incorrectZone)
            {
                s += ":" + INCORRECT_ZONE;
            }
            if (upgradeable)
            {
                s += ":" + UPGRADEABLE;
            }
            return s;
        }

        public override String ToString()
        {
            return getClientAsString();
        }

        /// <summary>
        /// The client a string of getClientAsString's form names; null for null, "", an unknown
        /// client type or an unknown flag.
        /// </summary>
        public static Client getClientFromString(String s)
        {
            if (s == null)
            {
                return null;
            }
            String[] parts = s.Split(':');
            // Only the first part names the type. An empty or unknown name, as in "" or
            // "Web:AutoDetected", gives null.
            ClientType type = ClientType.getClientTypeFromString(parts[0].Trim());
            if (type == null)
            {
                return null;
            }
            Client client = new Client(type);
            for (int i = 1; i < parts.Length; i++)
            {
                String flag = parts[i].Trim();
                // Flags match ignoring case and surrounding spaces, and they may come in any order
                // or repeat: " java : upgradeable:Upgradeable" gives a Java client with only
                // Upgradeable set.
                if (String.Equals(flag, AUTO_DETECTED, StringComparison.OrdinalIgnoreCase))
                {
                    client.autoDetected = true;
                }
                else if (String.Equals(flag, INCORRECT_ZONE, StringComparison.OrdinalIgnoreCase))
                {
                    client.incorrectZone = true;
                }
                else if (String.Equals(flag, UPGRADEABLE, StringComparison.OrdinalIgnoreCase))
                {
                    client.upgradeable = true;
                }
                else
                {
                    // A single unknown or empty flag rejects the whole string, so "Native:" gives
                    // null rather than a plain Native client.
                    return null;
                }
            }
            return client;
        }
    }
}
