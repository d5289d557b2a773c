// Stand-in for Spring.NET (Spring.Core): Spring.Core.IO.IResource, a readable source of object definitions.
namespace Spring.Core.IO
{
    public interface IResource
    {
        System.IO.Stream InputStream { get; }
    }
}
