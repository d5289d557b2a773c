// Stand-in for Spring.NET (Spring.Core): Spring.Core.IO.FileSystemResource, a resource read from a file.
namespace Spring.Core.IO
{
    public class FileSystemResource : IResource
    {
        private readonly string path;

        public FileSystemResource(string path)
        {
            if (path == null)
            {
                throw new System.ArgumentNullException("path");
            }
            this.path = path;
        }

        /// <summary>A new stream on each read; the caller closes it.</summary>
        public System.IO.Stream InputStream
        {
            get { return System.IO.File.OpenRead(path); }
        }
    }
}
