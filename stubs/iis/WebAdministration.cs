// Stand-in for IIS: the Microsoft.Web.Administration members the install library calls
// (ServerManager, Site, Binding, ApplicationPool, Configuration, ConfigurationSection,
// ConfigurationElementCollection, ConfigurationElement). Sites and application pools are the
// same nodes the metabase stand-in keeps; configuration sections are kept per location in the
// same file and written by CommitChanges.
using System;
using System.Collections;
using System.Collections.Generic;
using IisStandIn;

namespace Microsoft.Web.Administration
{
    public class ServerManager : IDisposable
    {
        public ServerManager()
        {
            MetabaseStore.ensureLoaded();
        }

        public SiteCollection Sites
        {
            get { return new SiteCollection(); }
        }

        public ApplicationPoolCollection ApplicationPools
        {
            get { return new ApplicationPoolCollection(); }
        }

        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration();
        }

        public void CommitChanges()
        {
            MetabaseStore.save();
        }

        public void Dispose()
        {
        }
    }

    public class SiteCollection : IEnumerable<Site>
    {
        public IEnumerator<Site> GetEnumerator()
        {
            List<Site> sites = new List<Site>();
            foreach (MetabaseNode node in MetabaseStore.childrenOf(MetabaseStore.ROOT))
            {
                if (node.getClassName().Equals("IIsWebServer", StringComparison.OrdinalIgnoreCase))
                {
                    sites.Add(new Site(node));
                }
            }
            return sites.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A web site: its id is the metabase node name, its name the ServerComment.</summary>
    public class Site
    {
        private readonly MetabaseNode node;

        internal Site(MetabaseNode node)
        {
            this.node = node;
        }

        public long Id
        {
            get { long id; return long.TryParse(node.getName(), out id) ? id : 0; }
        }

        public string Name
        {
            get { object comment = node.getOwnProperty("ServerComment"); return comment != null ? comment.ToString() : node.getName(); }
        }

        public BindingCollection Bindings
        {
            get
            {
                BindingCollection bindings = new BindingCollection();
                bindings.addAll(node.getOwnProperty("ServerBindings") as object[], "http");
                bindings.addAll(node.getOwnProperty("SecureBindings") as object[], "https");
                return bindings;
            }
        }
    }

    public class BindingCollection : IEnumerable
    {
        private readonly List<Binding> bindings = new List<Binding>();

        internal void addAll(object[] raw, string protocol)
        {
            if (raw != null)
            {
                foreach (object b in raw)
                {
                    // Only the protocol is kept, and the binding string's address, port and host
                    // are dropped; an IIS Binding also carries them in BindingInformation.
                    bindings.Add(new Binding(protocol));
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return bindings.GetEnumerator();
        }
    }

    public class Binding
    {
        internal Binding(string protocol)
        {
            Protocol = protocol;
        }

        public string Protocol { get; private set; }
    }

    public class ApplicationPoolCollection
    {
        public ApplicationPool this[string name]
        {
            get
            {
                MetabaseNode node = MetabaseStore.find(MetabaseStore.ROOT + "/AppPools/" + name);
                return node == null ? null : new ApplicationPool(node);
            }
        }
    }

    public class ApplicationPool
    {
        private readonly MetabaseNode node;

        internal ApplicationPool(MetabaseNode node)
        {
            this.node = node;
        }

        public void SetAttributeValue(string attributeName, object value)
        {
            bool flag;
            // Any attribute name is accepted here, while IIS checks the name against the schema
            // and throws for one it does not know.
            node.setProperty(attributeName, value is string && bool.TryParse((string)value, out flag) ? (object)flag : value);
        }
    }

    public class Configuration
    {
        public ConfigurationSection GetSection(string sectionPath)
        {
            return GetSection(sectionPath, "");
        }

        /// <summary>The section as set at a location such as "Default Web Site/Obrotro/app"; it is kept
        /// in the file once something is written to it.</summary>
        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            return new ConfigurationSection(sectionPath, locationPath ?? "");
        }
    }

    public class ConfigurationSection
    {
        private readonly string sectionPath;
        private readonly string location;

        internal ConfigurationSection(string sectionPath, string location)
        {
            this.sectionPath = sectionPath;
            this.location = location;
        }

        public object this[string attributeName]
        {
            get
            {
                object value;
                // An attribute not set at this location gives null here; IIS gives the inherited
                // or schema default value instead.
                return MetabaseStore.getSection(sectionPath, location, false).attributes.TryGetValue(attributeName, out value) ? value : null;
            }
            set
            {
                MetabaseStore.getSection(sectionPath, location, true).attributes[attributeName] = value;
            }
        }

        public ConfigurationElementCollection GetCollection()
        {
            return new ConfigurationElementCollection(sectionPath, location);
        }
    }

    public class ConfigurationElementCollection : IEnumerable
    {
        private readonly string sectionPath;
        private readonly string location;

        internal ConfigurationElementCollection(string sectionPath, string location)
        {
            this.sectionPath = sectionPath;
            this.location = location;
        }

        public ConfigurationElement CreateElement()
        {
            return new ConfigurationElement(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>Like IIS, refuses a second element with the same name.</summary>
        public ConfigurationElement AddAt(int index, ConfigurationElement element)
        {
            foreach (ConfigurationElement e in this)
            {
                // Only the name attribute serves as the key, and an element without a name is
                // never refused; IIS uses whichever attributes the section's schema marks as
                // unique keys.
                if (element["name"] != null && element["name"].Equals(e["name"]))
                {
                    throw new System.Runtime.InteropServices.COMException("Cannot add duplicate collection entry with unique key attribute 'name' set to '" + element["name"] + "'", unchecked((int)0x800700B7));
                }
            }
            MetabaseStore.getSection(sectionPath, location, true).addElement(index, element.attributes);
            return element;
        }

        public IEnumerator GetEnumerator()
        {
            List<ConfigurationElement> elements = new List<ConfigurationElement>();
            foreach (Dictionary<string, object> e in MetabaseStore.getSection(sectionPath, location, false).elements)
            {
                elements.Add(new ConfigurationElement(e));
            }
            return elements.GetEnumerator();
        }
    }

    public class ConfigurationElement
    {
        internal readonly Dictionary<string, object> attributes;

        internal ConfigurationElement(Dictionary<string, object> attributes)
        {
            this.attributes = attributes;
        }

        public object this[string attributeName]
        {
            get { object value; return attributes.TryGetValue(attributeName, out value) ? value : null; }
            set { attributes[attributeName] = value; }
        }

        public void SetAttributeValue(string attributeName, object value)
        {
            attributes[attributeName] = value;
        }
    }
}
