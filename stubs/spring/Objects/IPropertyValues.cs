// Stand-in for Spring.NET (Spring.Core): Spring.Objects.IPropertyValues, named values to set on an object.
namespace Spring.Objects
{
    public interface IPropertyValues
    {
        PropertyValue[] PropertyValues { get; }
    }
}
