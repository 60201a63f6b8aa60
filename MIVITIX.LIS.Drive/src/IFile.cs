namespace MIVITIX.LIS.Drive
{
    /// <summary>
    /// A file stored by an IDriveService.
    /// </summary>
    public interface IFile
    {
        string Id { get; }

        string Name { get; }
    }
}
