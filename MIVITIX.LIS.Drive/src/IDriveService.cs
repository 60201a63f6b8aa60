namespace MIVITIX.LIS.Drive
{
    /// <summary>
    /// A store of documents: the shared folder (021) or Google Drive. Registered in
    /// GlobalConfiguration.Current.Services by StartupChecker and LicenseKeyForm.
    /// </summary>
    public interface IDriveService
    {
        /// <summary>
        /// Writes the content into the folder and returns the stored file.
        /// </summary>
        IFile UploadFile(string folderPath, FileContent content);

        string GetFilename(string fileId);

        byte[] DownloadBytes(string fileId);

        /// <summary>
        /// Reads the first document under the path whose name matches the document name, or null.
        /// </summary>
        byte[] GetDocumetBytes(string path, string documentName);

        string GetFilePath(IFile file);
    }
}
