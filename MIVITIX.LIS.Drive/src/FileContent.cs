using System.IO;

namespace MIVITIX.LIS.Drive
{
    /// <summary>
    /// A named content to upload to a drive.
    /// </summary>
    public class FileContent
    {
        public FileContent(string name, Stream content)
        {
            Name = name;
            Content = content;
        }

        public FileContent(string name, byte[] content)
            : this(name, new MemoryStream(content))
        {
        }

        public string Name { get; }

        public Stream Content { get; }
    }
}
