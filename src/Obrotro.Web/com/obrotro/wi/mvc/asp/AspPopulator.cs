using System;
using System.Reflection;
using com.obrotro.wing.util;
using java;
using java.util;
using Spring.Objects;
using Spring.Util;

namespace com.obrotro.wi.mvc.asp
{
    /// <summary>
    /// Defines the ASP.NET specific functionality to populating the
    /// Tadpole framework.
    /// </summary>
    public class AspPopulator : Populator 
    {
        /// <summary>
        /// Creates an instance of java.lang.Class.
        /// </summary>
        /// <param name="modelClass">
        /// The java.lang.Class to instantiate.
        /// The type <code>Class</code> refers to the class that is created
        /// at runtime. For example, an <code>Integer</code> object.
        /// </param>
        /// <returns>
        /// An instance of the specified class.
        /// </returns>
        public object createInstance(java.lang.Class modelClass)
        {
            // newInstance needs a public no-argument constructor on the model class.
            return modelClass.newInstance();
        }

        /// <summary>
        /// Creates a class by the specified type.
        /// </summary>
        /// <param name="typeName">
        /// One of the fully-qualified type names.
        /// </param>
        /// <returns>
        /// An instance of the specified type name.
        /// </returns>
        public object createInstance(String typeName)
        {
            // The name is resolved through Spring, so it may be any type name Spring can resolve,
            // and the type needs a constructor Spring can call.
            return ObjectUtils.InstantiateType(ObjectUtils.ResolveType(typeName));
        }

        /// <summary>
        /// Populates the given java Map.
        /// </summary>
        /// <param name="target">
        /// The object instance to populate from the Map
        /// </param>
        /// <param name="properties">
        /// The Map to populate from.
        /// </param>
        public void populate(object target, Map properties)
        {
            ObjectWrapper objectWrapper = new ObjectWrapper(target);
            // The true flag passes ignoreUnknown to Spring, so map keys with no matching property
            // on the target are skipped rather than failing the whole population.
            objectWrapper.SetPropertyValues(createPropertyValues(properties), true);
        }

        /// <summary>
        /// Gets the object for the corresponding Map.
        /// </summary>
        /// <param name="target">
        /// The object.
        /// </param>
        /// <returns>
        /// The Map for the given object.
        /// </returns>
        public Map extract(object target)
        {
            Map map = new HashMap();
            ObjectWrapper objectWrapper = new ObjectWrapper(target);
            foreach (PropertyInfo pi in objectWrapper.GetPropertyInfos())
            {
                String name = pi.Name;
                ParameterInfo[] indexParameters = pi.GetIndexParameters();
                
                // Indexed properties such as this[int] need arguments to read, so only readable,
                // non-indexed properties are copied; GetValue with null arguments would fail for
                // the others.
                if (objectWrapper.IsReadableProperty(name) && indexParameters.Length == 0)
                {
                    object realVal = pi.GetValue(target, null);
                    // A property whose value is null is still put into the map, so the key set
                    // matches the readable properties.
                    map.put(name, realVal);
                }
            }
            return map;
        }

        /// <summary>
        /// Creates the PropertyValues for the given Java map
        /// </summary>
        /// <param name="map">
        /// The java Map from whose properties that will be generated.
        /// </param>
        /// <returns>
        /// An implementation of the PropertyValues interface.
        /// </returns>
        private IPropertyValues createPropertyValues(Map map)
        {
            Spring.Objects.MutablePropertyValues propValues =
                new Spring.Objects.MutablePropertyValues();
            Iterator it = map.keySet().iterator();
            while (it.hasNext())
            {
                // Every key in the map must be a string; any other key type makes this cast throw.
                String key = (String)it.next();
                propValues.Add(key, map.get(key));
            }
            return propValues;
        }
    }
}
