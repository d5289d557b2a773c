// Stand-in for Spring.NET (Spring.Core): Spring.Objects.MutablePropertyValues; a later Add of a name replaces it.
using System.Collections.Generic;

namespace Spring.Objects
{
    public class MutablePropertyValues : IPropertyValues
    {
        private readonly List<PropertyValue> values = new List<PropertyValue>();

        public MutablePropertyValues()
        {
        }

        public void Add(string name, object value)
        {
            values.RemoveAll(delegate(PropertyValue pv) { return pv.Name == name; });
            values.Add(new PropertyValue(name, value));
        }

        public PropertyValue[] PropertyValues
        {
            get { return values.ToArray(); }
        }
    }
}
