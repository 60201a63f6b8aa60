using System;

namespace MIVITIX.LIS.Drive.SharedFolder
{
    public class SharedFolderFile : IFile
    {

        private readonly string fileId;
        private readonly string fileName;
        private DateTime? createdTime;

        /// <summary>
        /// The id is the folder the file lives in, not a unique key; Id and Name together give the
        /// path.
        /// </summary>
        public SharedFolderFile(string id, string name)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            fileId = id;

            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            fileName = name;
        }

        /// <summary>
        /// Gets the unique identifier of the file
        /// </summary>
        public string Id
        {
            get { return fileId; }
        }

        /// <summary>
        /// Gets the name of the file
        /// </summary>
        public string Name
        {
            get { return fileName; }
        }

        /// <summary>
        /// Gets the time the file was created
        /// </summary>
        public DateTime? CreatedTime
        {
            get { return createdTime; }
            // Only this assembly can set the time; it stays null until set.
            internal set { createdTime = value; }
        }
    }
}
