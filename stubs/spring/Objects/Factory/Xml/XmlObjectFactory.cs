// Stand-in for Spring.NET (Spring.Core): Spring.Objects.Factory.Xml.XmlObjectFactory. Reads
// <objects><object id="..." type="..." [singleton="false"]><property name="..." value="..."/>
// or <property name="..." ref="..."/> (or a nested <ref object="..."/>) </object></objects>
// and builds the named objects on request.
using System;
using System.Collections.Generic;
using System.Xml;
using Spring.Core.IO;
using Spring.Util;

namespace Spring.Objects.Factory.Xml
{
    public class XmlObjectFactory
    {
        private readonly Dictionary<string, XmlElement> definitions = new Dictionary<string, XmlElement>();
        private readonly Dictionary<string, object> singletons = new Dictionary<string, object>();

        public XmlObjectFactory(IResource resource)
        {
            XmlDocument doc = new XmlDocument();
            using (System.IO.Stream s = resource.InputStream)
            {
                // The document is loaded without the schema validation that Spring.NET applies, so
                // unknown elements and attributes are passed over rather than rejected.
                doc.Load(s);
            }
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null || e.LocalName != "object")
                {
                    continue;
                }
                string id = e.GetAttribute("id");
                if (id.Length == 0)
                {
                    id = e.GetAttribute("name");
                }
                definitions[id] = e;
            }
        }

        public object GetObject(string name)
        {
            XmlElement def;
            if (!definitions.TryGetValue(name, out def))
            {
                // An undefined name gives an ArgumentException in this stub, whereas Spring.NET
                // throws NoSuchObjectDefinitionException.
                throw new ArgumentException("No object named '" + name + "' is defined");
            }
            bool singleton = def.GetAttribute("singleton") != "false";
            object result;
            if (singleton && singletons.TryGetValue(name, out result))
            {
                return result;
            }
            result = ObjectUtils.InstantiateType(ObjectUtils.ResolveType(def.GetAttribute("type")));
            if (singleton)
            {
                singletons[name] = result;
            }
            ObjectWrapper wrapper = new ObjectWrapper(result);
            foreach (XmlNode node in def.ChildNodes)
            {
                XmlElement p = node as XmlElement;
                if (p == null || p.LocalName != "property")
                {
                    continue;
                }
                wrapper.SetPropertyValue(p.GetAttribute("name"), PropertyValueOf(p));
            }
            return result;
        }

        private object PropertyValueOf(XmlElement p)
        {
            if (p.HasAttribute("value"))
            {
                return p.GetAttribute("value");
            }
            if (p.HasAttribute("ref"))
            {
                return GetObject(p.GetAttribute("ref"));
            }
            foreach (XmlNode node in p.ChildNodes)
            {
                XmlElement c = node as XmlElement;
                if (c == null)
                {
                    continue;
                }
                if (c.LocalName == "value")
                {
                    return c.InnerText;
                }
                if (c.LocalName == "ref")
                {
                    return GetObject(c.HasAttribute("object") ? c.GetAttribute("object") : c.GetAttribute("local"));
                }
            }
            return null;
        }
    }
}
