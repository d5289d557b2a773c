// Stand-in for IIS: one ADSI metabase object (IIsWebService, IIsWebServer, IIsWebVirtualDir,
// IIsWebDirectory, IIsWebFile, IIsApplicationPools, IIsApplicationPool). Offers what IISObject
// reaches late-bound on the COM object: the properties Class, Name, Parent, AdsPath and any
// metabase property (inherited from the parent node like IIS does, except per-node ones such as
// Path), and the methods SetInfo, Create, Delete, AppCreate, AppCreate3, AppDeleteRecursive,
// AppGetStatus2, Start and Stop. Enumerating a node gives its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace IisStandIn
{
    public class MetabaseNode : IEnumerable
    {
        /// <summary>DISP_E_UNKNOWNNAME, what ADSI answers for a property the object does not have.</summary>
        public const int HRESULT_PROPERTY_NOT_FOUND = -2147352570;

        private const int STATE_STARTED = 2;
        private const int STATE_STOPPED = 4;

        /// <summary>Properties that belong to one node only and are not inherited by its children.</summary>
        private static readonly string[] NOT_INHERITED = { "Path", "AppRoot", "AppIsolated", "AppPoolId", "AppFriendlyName", "ServerComment", "ServerBindings", "SecureBindings", "SSLStoreName", "ServerState", "AppPoolState", "HttpRedirect" };

        private readonly string adsPath;
        private readonly string cls;
        private readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal MetabaseNode(string adsPath, string cls)
        {
            this.adsPath = adsPath;
            this.cls = cls;
        }

        public string getAdsPath() { return adsPath; }

        public string getClassName() { return cls; }

        public string getName()
        {
            return adsPath.Substring(adsPath.LastIndexOf('/') + 1);
        }

        public string getParentPath()
        {
            int i = adsPath.LastIndexOf('/');
            return i <= "IIS://".Length ? "" : adsPath.Substring(0, i);
        }

        internal void put(string name, object value)
        {
            props[name] = value;
        }

        /// <summary>The node's own property value, or null when it is not set on this node.</summary>
        public object getOwnProperty(string name)
        {
            object value;
            return props.TryGetValue(name, out value) ? value : null;
        }

        public object getProperty(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "class": return cls;
                case "name": return getName();
                case "parent": return getParentPath();
                case "adspath": return adsPath;
            }
            object value;
            if (props.TryGetValue(name, out value))
            {
                return value;
            }
            if (Array.FindIndex(NOT_INHERITED, n => n.Equals(name, StringComparison.OrdinalIgnoreCase)) < 0)
            {
                MetabaseNode parent = MetabaseStore.find(getParentPath());
                if (parent != null)
                {
                    return parent.getProperty(name);
                }
            }
            throw new COMException("Unknown name: " + name + " on " + adsPath, HRESULT_PROPERTY_NOT_FOUND);
        }

        /// <summary>
        /// The value goes straight into the shared node, so other bindings of this path see it at
        /// once and any later save by any node writes it to the file; in ADSI a Put stays in that
        /// object's own property cache and is kept only by its own SetInfo.
        /// </summary>
        public void setProperty(string name, object value)
        {
            props[name] = value;
        }

        public object invokeMethod(string name, object[] args)
        {
            switch (name.ToLowerInvariant())
            {
                case "setinfo":
                    MetabaseStore.save();
                    return null;
                case "create":
                    // The new node joins the store at once and is found and enumerated before any
                    // SetInfo, but reaches the file only with the next save; in ADSI a created
                    // object does not exist until SetInfo is called on it.
                    return MetabaseStore.add(adsPath + "/" + (string)args[1], (string)args[0]);
                case "delete":
                    MetabaseStore.remove(adsPath + "/" + (string)args[1]);
                    MetabaseStore.save();
                    return null;
                case "appcreate":
                    props["AppRoot"] = appRoot();
                    props["AppIsolated"] = ((bool)args[0]) ? 0 : 1;
                    MetabaseStore.save();
                    return null;
                case "appcreate3":
                    string pool = (string)args[1];
                    props["AppRoot"] = appRoot();
                    props["AppIsolated"] = (int)args[0];
                    props["AppPoolId"] = pool;
                    if ((bool)args[2] && MetabaseStore.find(MetabaseStore.ROOT + "/AppPools/" + pool) == null)
                    {
                        MetabaseStore.add(MetabaseStore.ROOT + "/AppPools/" + pool, "IIsApplicationPool").put("AppPoolState", STATE_STARTED);
                    }
                    MetabaseStore.save();
                    return null;
                case "appdeleterecursive":
                    foreach (MetabaseNode node in MetabaseStore.allNodes())
                    {
                        if (node == this || node.adsPath.StartsWith(adsPath + "/", StringComparison.OrdinalIgnoreCase))
                        {
                            node.props.Remove("AppRoot");
                            node.props.Remove("AppIsolated");
                            node.props.Remove("AppPoolId");
                        }
                    }
                    return null;
                case "appgetstatus2":
                    return props.ContainsKey("AppRoot") ? 1 : 2;
                // Start and Stop only record the state (2 started, 4 stopped) and save; unlike
                // IIS, no site or pool is actually started or stopped.
                case "start":
                    props[stateProperty()] = STATE_STARTED;
                    MetabaseStore.save();
                    return null;
                case "stop":
                    props[stateProperty()] = STATE_STOPPED;
                    MetabaseStore.save();
                    return null;
            }
            throw new MissingMethodException(cls, name);
        }

        private string stateProperty()
        {
            return cls.Equals("IIsApplicationPool", StringComparison.OrdinalIgnoreCase) ? "AppPoolState" : "ServerState";
        }

        /// <summary>"IIS://localhost/W3SVC/1/ROOT/a" gives "/LM/W3SVC/1/ROOT/a".</summary>
        private string appRoot()
        {
            return "/LM" + adsPath.Substring("IIS://localhost".Length);
        }

        public IEnumerator GetEnumerator()
        {
            return MetabaseStore.childrenOf(adsPath).GetEnumerator();
        }

        internal XmlElement toXml(XmlDocument doc)
        {
            XmlElement e = doc.CreateElement("node");
            e.SetAttribute("path", adsPath);
            e.SetAttribute("class", cls);
            List<string> names = new List<string>(props.Keys);
            names.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string name in names)
            {
                XmlElement p = doc.CreateElement("prop");
                p.SetAttribute("name", name);
                MetabaseStore.writeValue(p, props[name]);
                e.AppendChild(p);
            }
            return e;
        }

        internal static MetabaseNode fromXml(XmlElement e)
        {
            MetabaseNode node = new MetabaseNode(e.GetAttribute("path"), e.GetAttribute("class"));
            foreach (XmlElement p in e.SelectNodes("prop"))
            {
                node.props[p.GetAttribute("name")] = MetabaseStore.readValue(p);
            }
            return node;
        }
    }
}
