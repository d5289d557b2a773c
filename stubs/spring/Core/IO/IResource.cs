// Stand-in for Spring.NET (Spring.Core): Spring.Core.IO.IResource, a readable source of object definitions.
namespace Spring.Core.IO
{
    public interface IResource
    {
        bool Exists { get; }

        string Description { get; }

        System.IO.Stream InputStream { get; }
    }
}
