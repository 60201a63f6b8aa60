using System;
using System.IO;
using System.Text;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Drive.SharedFolder;
using Xunit;

namespace MIVITIX.LIS.Drive.SharedFolder.Tests
{
    public class SharedFolderServiceTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "shared-folder-" + Guid.NewGuid().ToString("N"));

        public SharedFolderServiceTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void AnUploadedFileIsWrittenToTheFolderAndReadBack()
        {
            IDriveService drive = new SharedFolderService();

            IFile file = drive.UploadFile(_folder, new FileContent("report.pdf", Encoding.UTF8.GetBytes("PDF")));
            string path = drive.GetFilePath(file);

            Assert.Equal(Path.Combine(_folder, "report.pdf"), path);
            Assert.Equal("PDF", File.ReadAllText(path));
            Assert.Equal("PDF", Encoding.UTF8.GetString(drive.DownloadBytes(path)));
        }

        [Fact]
        public void UploadRefusesAMissingFolderANameOutsideItAndNoFolder()
        {
            var drive = new SharedFolderService();
            var content = new FileContent("x.txt", new byte[1]);

            Assert.Throws<ArgumentException>(() => drive.UploadFile(Path.Combine(_folder, "missing"), content));
            Assert.Throws<ArgumentException>(() => drive.UploadFile(_folder, new FileContent(Path.Combine("..", "x.txt"), new byte[1])));
            Assert.Throws<ArgumentNullException>(() => drive.UploadFile(content));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(_folder), "x.txt")));
        }

        [Fact]
        public void DocumentBytesComeFromTheFirstFileMatchingTheNameOrNull()
        {
            File.WriteAllText(Path.Combine(_folder, "Old_Report.docx"), "doc");
            var drive = new SharedFolderService();

            Assert.Equal("doc", Encoding.UTF8.GetString(drive.GetDocumetBytes(_folder, "Report")));
            Assert.Null(drive.GetDocumetBytes(_folder, "Invoice"));
        }

        [Fact]
        public void DeleteRemovesTheFileAndRefusesAMissingOne()
        {
            string path = Path.Combine(_folder, "gone.txt");
            File.WriteAllText(path, "x");
            var drive = new SharedFolderService();

            drive.DeleteFile(path);

            Assert.False(File.Exists(path));
            Assert.Throws<InvalidOperationException>(() => drive.DeleteFile(path));
        }
    }
}
