using System;

namespace MIVITIX.LIS.Drive.Google
{
    /// <summary>
    /// A file on Google Drive; the id is the Drive file id.
    /// </summary>
    public class GoogleDriveFile : IFile
    {
        public GoogleDriveFile(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }

        public string Name { get; }
    }
}
