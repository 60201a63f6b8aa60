/*
 * Stores files as plain files in an existing directory behind the drive-service interface, holding
 * no state between calls. An upload returns a SharedFolderFile whose Id is the folder path and
 * whose Name is the file name; GetFilePath joins the two into the full path, and that full path is
 * the file id that DeleteFile, DownloadStream and DownloadBytes expect. DownloadBytes buffers
 * DownloadStream into memory, while GetDocumetBytes looks a file up by part of its name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.LIS.Drive.Google.Asserts;
namespace MIVITIX.LIS.Drive.SharedFolder
{
    public class SharedFolderService : IDriveService
    {     
        public SharedFolderService()
        {
        }

        public IFile UploadFile(FileContent content)
        {
            return UploadFile(String.Empty, content);
        }
        /// <summary>
        /// Writes a file into the specified shared folder
        /// </summary>
        /// <param name="folderPath">The path of the folder to write the file into</param>
        /// <param name="content">The content to write</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="folderPath"/> is <c>null</c> or empty
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <paramref name="folderPath"/> does not exist
        /// </exception>
        public IFile UploadFile(string folderPath, FileContent content)
        {
            MIVITIX.LIS.Drive.Google.Asserts.Assert.IsNotNull(content);

            if (String.IsNullOrEmpty(folderPath))
            {
                throw new ArgumentNullException("folderId");
            }

            if (!Directory.Exists(folderPath))
            {
                throw new ArgumentException(folderPath);
            }

            // Path.Combine returns content.Name unchanged when it is rooted, and a name containing
            // ".." can resolve above the folder, so the combined path is checked before anything
            // is written.
            string fileLocation = Path.Combine(folderPath, content.Name);
            if (!IsInsideFolder(folderPath, fileLocation))
            {
                throw new ArgumentException(content.Name);
            }

            // File.Create overwrites an existing file of the same name, truncating it to zero
            // length.
            FileStream fs = File.Create(fileLocation);

            if (fs == null)
            {
                throw new InvalidOperationException(fileLocation);
            }

            // Copies from the content stream's current position to its end, so a stream that was
            // already read to the end produces an empty file.
            content.Content.CopyTo(fs);
            fs.Close();
            // The Id holds the folder rather than the file path; GetFilePath combines Id and Name
            // to get the path that delete and download take.
            return new SharedFolderFile(folderPath, content.Name);
        }

        public void DeleteFile(string fileId)
        {
            if (String.IsNullOrEmpty(fileId))
            {
                throw new ArgumentNullException("fileId cannot be null");
            }

            if (!File.Exists(fileId))
            {
                throw new InvalidOperationException(fileId);
            }

            File.Delete(fileId);
        }

        /// <summary>
        /// Downloads a file using the specified arguments
        /// </summary>
        /// <param name="fileId">The id of the file to download</param>
        /// <param name="stream">The stream to write the downloaded file into</param>
        public void DownloadStream(string fileId, Stream stream)
        {
            MIVITIX.LIS.Drive.Google.Asserts.Assert.IsNotNull(fileId);
            MIVITIX.LIS.Drive.Google.Asserts.Assert.IsNotNull(stream);

            if (!File.Exists(fileId))
            {
                throw new InvalidOperationException(fileId);
            }

            FileStream fs = new FileStream(fileId, FileMode.Open);
            fs.CopyTo(stream);
            fs.Close();
        }

        public byte[] DownloadBytes(string fileId)
        {
            MIVITIX.LIS.Drive.Google.Asserts.Assert.IsNotNull(fileId);

            // The buffer grows as DownloadStream writes into it, and ToArray returns the full
            // contents whatever the stream position.
            using (MemoryStream ms = new MemoryStream())
            {
                DownloadStream(fileId, ms);
                return ms.ToArray();
            }
        }

        public string GetFilePath(IFile file)
        {
            MIVITIX.LIS.Drive.Google.Asserts.Assert.IsNotNull(file);
            return Path.Combine(file.Id, file.Name);
        }

        public string GetFilename(string filePath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both paths are made absolute, so relative segments are resolved before the
        /// case-insensitive prefix test.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string filePath)
        {
            string baseFull = Path.GetFullPath(folderPath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
                !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                // The trailing separator stops a sibling folder sharing the prefix from matching:
                // with base "C:\data", the file "C:\data2\x" fails because "C:\data\" is not its
                // prefix.
                baseFull += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        public byte[] GetDocumetBytes(string path, string documentName)
        {
            byte[] fileBytes = null;
            // A name of "report" gives "*report.*", which matches "2020_report.docx"; when several
            // files match, the first one returned is read, and null is returned when none match.
            string searchPattern = "*" + documentName + ".*";
            string[] files = Directory.GetFiles(path, searchPattern);
            if (files.Any())
            {
                string wordFilePath = files.First();
                using (var fileStrem = new FileStream(wordFilePath, FileMode.Open, FileAccess.Read))
                using (BinaryReader reader = new BinaryReader(fileStrem))
                {
                    long numBytes = new FileInfo(wordFilePath).Length;
                    fileBytes = reader.ReadBytes((int)numBytes);
                }
            }
            return fileBytes;

        }
    }
}
