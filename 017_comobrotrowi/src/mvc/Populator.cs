using System;
using java.util;

namespace com.obrotro.wi.mvc
{
    /// <summary>
    /// Creates model objects by class or type name and moves their properties to and from maps;
    /// each web platform supplies its own.
    /// </summary>
    public interface Populator
    {
        object createInstance(java.lang.Class modelClass);

        object createInstance(String typeName);

        void populate(object target, Map properties);

        Map extract(object target);
    }
}
