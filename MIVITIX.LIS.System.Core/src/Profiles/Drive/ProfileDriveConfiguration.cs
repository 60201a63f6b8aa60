namespace MIVITIX.LIS.System.Core.Profiles.Drive
{
    /// <summary>
    /// Folder paths for a profile's documents and reports. They are stored as given, without any
    /// check that they exist.
    /// </summary>
    public class ProfileDriveConfiguration
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the documents folder path.
        /// </summary>
        /// <value>
        ///     The documents folder path.
        /// </value>
        public string DocumentsFolderPath { get; set; }

        /// <summary>
        ///     Gets or sets the reports folder path.
        /// </summary>
        /// <value>
        ///     The reports folder path.
        /// </value>
        public string ReportsFolderPath { get; set; }

        #endregion
    }
}
