// Stand-in for Spring.NET (Spring.Core): Spring.Objects.PropertyValue, one name and its value.
namespace Spring.Objects
{
    public class PropertyValue
    {
        private readonly string name;
        private readonly object value;

        public PropertyValue(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
        }

        public object Value
        {
            get { return value; }
        }
    }
}
