// Stand-in for IIS: the store behind the metabase (IIS://localhost/W3SVC/...) and applicationHost
// configuration. Keeps every node (web service, sites, virtual directories, directories, files,
// application pools) and every configuration section in one XML file, saved on each change.
// The file is the IIS_STANDIN_STORE environment variable, else <CommonApplicationData>/iis-standin/iis.xml.
// A missing file starts as a freshly installed IIS: one "Default Web Site" (id 1) on port 80 whose
// root folder is <CommonApplicationData>/iis-standin/wwwroot, ASP.NET mapped, and DefaultAppPool.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace IisStandIn
{
    public static class MetabaseStore
    {
        public const string ROOT = "IIS://localhost/W3SVC";

        private static readonly Dictionary<string, MetabaseNode> nodes = new Dictionary<string, MetabaseNode>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<SectionData> sections = new List<SectionData>();
        private static string loadedFrom;

        public static string getStoreFile()
        {
            string file = Environment.GetEnvironmentVariable("IIS_STANDIN_STORE");
            if (string.IsNullOrEmpty(file))
            {
                file = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "iis-standin"), "iis.xml");
            }
            return Path.GetFullPath(file);
        }

        /// <summary>Binds an IIS:// path to its node, as ADSI's moniker binding does.</summary>
        public static MetabaseNode bindToMoniker(string adsPath)
        {
            lock (nodes)
            {
                ensureLoaded();
                MetabaseNode node;
                if (!nodes.TryGetValue(adsPath.TrimEnd('/'), out node))
                {
                    throw new DirectoryNotFoundException("The path '" + adsPath + "' does not exist in the metabase");
                }
                return node;
            }
        }

        internal static void ensureLoaded()
        {
            string file = getStoreFile();
            if (file == loadedFrom)
            {
                return;
            }
            nodes.Clear();
            sections.Clear();
            loadedFrom = file;
            if (File.Exists(file))
            {
                load(file);
            }
            else
            {
                seed();
                save();
            }
        }

        internal static IEnumerable<MetabaseNode> allNodes()
        {
            ensureLoaded();
            return new List<MetabaseNode>(nodes.Values);
        }

        internal static MetabaseNode find(string adsPath)
        {
            ensureLoaded();
            MetabaseNode node;
            return nodes.TryGetValue(adsPath.TrimEnd('/'), out node) ? node : null;
        }

        internal static MetabaseNode add(string adsPath, string cls)
        {
            MetabaseNode node = new MetabaseNode(adsPath, cls);
            nodes[adsPath] = node;
            return node;
        }

        internal static void remove(string adsPath)
        {
            List<string> gone = new List<string>();
            foreach (string key in nodes.Keys)
            {
                if (key.Equals(adsPath, StringComparison.OrdinalIgnoreCase) || key.StartsWith(adsPath + "/", StringComparison.OrdinalIgnoreCase))
                {
                    gone.Add(key);
                }
            }
            foreach (string key in gone)
            {
                nodes.Remove(key);
            }
        }

        internal static List<MetabaseNode> childrenOf(string adsPath)
        {
            List<MetabaseNode> children = new List<MetabaseNode>();
            foreach (MetabaseNode node in nodes.Values)
            {
                if (node.getParentPath().Equals(adsPath, StringComparison.OrdinalIgnoreCase))
                {
                    children.Add(node);
                }
            }
            children.Sort((a, b) => string.Compare(a.getName(), b.getName(), StringComparison.OrdinalIgnoreCase));
            return children;
        }

        internal static SectionData getSection(string sectionPath, string location, bool create)
        {
            ensureLoaded();
            foreach (SectionData s in sections)
            {
                if (s.path.Equals(sectionPath, StringComparison.OrdinalIgnoreCase) && s.location.Equals(location, StringComparison.OrdinalIgnoreCase))
                {
                    return s;
                }
            }
            SectionData added = new SectionData(sectionPath, location);
            if (create)
            {
                sections.Add(added);
            }
            return added;
        }

        public static void save()
        {
            lock (nodes)
            {
                string file = getStoreFile();
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("iis");
                doc.AppendChild(root);
                List<string> keys = new List<string>(nodes.Keys);
                keys.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string key in keys)
                {
                    root.AppendChild(nodes[key].toXml(doc));
                }
                foreach (SectionData s in sections)
                {
                    root.AppendChild(s.toXml(doc));
                }
                string tmp = file + ".tmp";
                doc.Save(tmp);
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                File.Move(tmp, file);
            }
        }

        private static void load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement e in doc.DocumentElement.ChildNodes)
            {
                if (e.Name == "node")
                {
                    MetabaseNode node = MetabaseNode.fromXml(e);
                    nodes[node.getAdsPath()] = node;
                }
                else if (e.Name == "section")
                {
                    sections.Add(SectionData.fromXml(e));
                }
            }
        }

        private static void seed()
        {
            string baseDir = Path.GetDirectoryName(getStoreFile());
            // The site root is a wwwroot folder beside the store file, unlike IIS, whose default
            // site serves %SystemDrive%\inetpub\wwwroot.
            string wwwroot = Path.Combine(baseDir, "wwwroot");
            Directory.CreateDirectory(wwwroot);
            string isapi = Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "aspnet_isapi.dll");

            MetabaseNode w3svc = add(ROOT, "IIsWebService");
            w3svc.put("ScriptMaps", new object[] { ".aspx," + isapi + ",1,GET,HEAD,POST,DEBUG" });
            w3svc.put("InProcessIsapiApps", new object[] { isapi });
            w3svc.put("HttpErrors", new object[0]);
            w3svc.put("DefaultDoc", "Default.htm,Default.asp,index.htm,Default.aspx");
            w3svc.put("DirBrowseFlags", 0x4000003E);
            w3svc.put("AuthFlags", 1);
            w3svc.put("AccessFlags", 1);
            w3svc.put("AccessSSLFlags", 0);

            MetabaseNode pools = add(ROOT + "/AppPools", "IIsApplicationPools");
            pools.put("Enable32bitAppOnWin64", false);
            add(ROOT + "/AppPools/DefaultAppPool", "IIsApplicationPool").put("AppPoolState", 2);

            MetabaseNode site = add(ROOT + "/1", "IIsWebServer");
            site.put("ServerComment", "Default Web Site");
            site.put("ServerBindings", new object[] { ":80:" });
            site.put("SecureBindings", new object[0]);
            site.put("SSLStoreName", "");
            site.put("ServerState", 2);

            MetabaseNode root = add(ROOT + "/1/ROOT", "IIsWebVirtualDir");
            root.put("Path", wwwroot);
            root.put("AppRoot", "/LM/W3SVC/1/ROOT");
            root.put("AppPoolId", "DefaultAppPool");

            SectionData handlers = getSection("system.webServer/handlers", "", true);
            handlers.addElement(0, newHandler("PageHandlerFactory-ISAPI-2.0", isapi, "bitness32"));
            handlers.addElement(1, newHandler("PageHandlerFactory-ISAPI-2.0-64", isapi, "bitness64"));
        }

        private static Dictionary<string, object> newHandler(string name, string isapi, string bitness)
        {
            Dictionary<string, object> h = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            h["name"] = name;
            h["path"] = "*.aspx";
            h["verb"] = "GET,HEAD,POST,DEBUG";
            h["modules"] = "IsapiModule";
            h["scriptProcessor"] = isapi;
            h["preCondition"] = "classicMode,runtimeVersionv2.0," + bitness;
            return h;
        }

        // ---- typed values in the XML file ----

        internal static void writeValue(XmlElement e, object value)
        {
            if (value is object[])
            {
                e.SetAttribute("type", "array");
                foreach (object item in (object[])value)
                {
                    XmlElement v = e.OwnerDocument.CreateElement("v");
                    v.InnerText = Convert.ToString(item);
                    e.AppendChild(v);
                }
            }
            else
            {
                e.SetAttribute("type", value is int ? "int" : value is bool ? "bool" : "string");
                e.SetAttribute("value", Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        internal static object readValue(XmlElement e)
        {
            switch (e.GetAttribute("type"))
            {
                case "array":
                    List<object> items = new List<object>();
                    foreach (XmlElement v in e.SelectNodes("v"))
                    {
                        items.Add(v.InnerText);
                    }
                    return items.ToArray();
                case "int":
                    return int.Parse(e.GetAttribute("value"), System.Globalization.CultureInfo.InvariantCulture);
                case "bool":
                    return bool.Parse(e.GetAttribute("value"));
                default:
                    return e.GetAttribute("value");
            }
        }
    }

    /// <summary>One configuration section (applicationHost.config) at a location ("" = server level).</summary>
    internal class SectionData
    {
        public readonly string path;
        public readonly string location;
        public readonly Dictionary<string, object> attributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public readonly List<Dictionary<string, object>> elements = new List<Dictionary<string, object>>();

        public SectionData(string path, string location)
        {
            this.path = path;
            this.location = location;
        }

        public void addElement(int index, Dictionary<string, object> element)
        {
            elements.Insert(Math.Min(index, elements.Count), element);
        }

        public XmlElement toXml(XmlDocument doc)
        {
            XmlElement e = doc.CreateElement("section");
            e.SetAttribute("path", path);
            e.SetAttribute("location", location);
            foreach (KeyValuePair<string, object> a in attributes)
            {
                XmlElement p = doc.CreateElement("attr");
                p.SetAttribute("name", a.Key);
                MetabaseStore.writeValue(p, a.Value);
                e.AppendChild(p);
            }
            foreach (Dictionary<string, object> element in elements)
            {
                XmlElement add = doc.CreateElement("add");
                foreach (KeyValuePair<string, object> a in element)
                {
                    add.SetAttribute(a.Key, Convert.ToString(a.Value));
                }
                e.AppendChild(add);
            }
            return e;
        }

        public static SectionData fromXml(XmlElement e)
        {
            SectionData s = new SectionData(e.GetAttribute("path"), e.GetAttribute("location"));
            foreach (XmlElement child in e.ChildNodes)
            {
                if (child.Name == "attr")
                {
                    s.attributes[child.GetAttribute("name")] = MetabaseStore.readValue(child);
                }
                else
                {
                    Dictionary<string, object> element = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (XmlAttribute a in child.Attributes)
                    {
                        element[a.Name] = a.Value;
                    }
                    s.elements.Add(element);
                }
            }
            return s;
        }
    }
}
