// Stand-in for Spring.NET (Spring.Core): Spring.Objects.ObjectWrapper, reads and sets an object's public
// properties by name, converting values to the property's type.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Spring.Objects
{
    public class ObjectWrapper
    {
        private readonly object target;

        public ObjectWrapper(object target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            this.target = target;
        }

        public PropertyInfo[] GetPropertyInfos()
        {
            return target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        public bool IsReadableProperty(string name)
        {
            PropertyInfo pi = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return pi != null && pi.CanRead && pi.GetGetMethod() != null;
        }

        public void SetPropertyValue(string name, object value)
        {
            // Only a plain public property name is looked up here, unlike Spring.NET, which also
            // resolves nested and indexed paths such as a.b or list[0].
            PropertyInfo pi = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (pi == null || !pi.CanWrite || pi.GetSetMethod() == null)
            {
                // This stub throws ArgumentException where Spring.NET throws
                // NotWritablePropertyException.
                throw new ArgumentException("Property '" + name + "' is not writable on " + target.GetType().FullName);
            }
            pi.SetValue(target, Convert(value, pi.PropertyType), null);
        }

        /// <summary>
        /// With ignoreUnknown, names the target has no writable property for are skipped; otherwise they throw.
        /// </summary>
        public void SetPropertyValues(IPropertyValues values, bool ignoreUnknown)
        {
            foreach (PropertyValue pv in values.PropertyValues)
            {
                PropertyInfo pi = target.GetType().GetProperty(pv.Name, BindingFlags.Public | BindingFlags.Instance);
                if ((pi == null || !pi.CanWrite || pi.GetSetMethod() == null) && ignoreUnknown)
                {
                    continue;
                }
                SetPropertyValue(pv.Name, pv.Value);
            }
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(value.GetType()))
            {
                return converter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
