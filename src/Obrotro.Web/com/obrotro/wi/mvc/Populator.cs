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
    }
}
