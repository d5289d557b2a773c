// Stand-in for Spring.NET (Spring.Core): Spring.Util.ObjectUtils, type lookup by name and instantiation.
using System;
using System.Reflection;

namespace Spring.Util
{
    public sealed class ObjectUtils
    {
        private ObjectUtils()
        {
        }

        /// <summary>
        /// Resolves "Namespace.Type" or "Namespace.Type, Assembly": first as given, then in every loaded assembly.
        /// </summary>
        public static Type ResolveType(string typeName)
        {
            if (typeName == null)
            {
                throw new ArgumentNullException("typeName");
            }
            Type type = Type.GetType(typeName);
            if (type == null)
            {
                string bare = typeName.Split(',')[0].Trim();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = a.GetType(bare);
                    if (type != null)
                    {
                        break;
                    }
                }
            }
            if (type == null)
            {
                throw new TypeLoadException("Could not load type from string value '" + typeName + "'.");
            }
            return type;
        }

        public static object InstantiateType(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            if (type.IsInterface || type.IsAbstract)
            {
                throw new ArgumentException("Cannot instantiate an interface or abstract type: " + type.FullName);
            }
            return Activator.CreateInstance(type, true);
        }
    }
}
