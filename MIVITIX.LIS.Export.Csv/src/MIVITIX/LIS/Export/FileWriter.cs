using System.IO;

namespace MIVITIX.LIS.Export
{
    /// <summary>
    /// Writes byte contents as files into one folder, as the desktop screens do when they export a
    /// stored logo or copy a picked one.
    /// </summary>
    public class FileWriter
    {
        private readonly string _folder;

        public FileWriter(string folder)
        {
            _folder = folder;
        }

        /// <summary>
        /// Writes content to the named file in the folder, opened with the given mode. With
        /// OpenOrCreate an existing longer file keeps its trailing bytes, as FileStream does.
        /// </summary>
        public void Export(byte[] content, string fileName, FileMode mode)
        {
            using (var stream = new FileStream(Path.Combine(_folder, fileName), mode, FileAccess.Write))
            {
                stream.Write(content, 0, content.Length);
            }
        }
    }
}
