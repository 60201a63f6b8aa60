/*
 * Describes one report entry in the report center: its display name, position, category, fax
 * option, status and version numbers. It hashes by Id and Category, and flags when its version
 * differs from the current one.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.CustomReport
{
    public class CustomReportCenterDTO : LISDTO
    {
        public bool Fax { get; set; }
        public string DisplayName { get; set; }
        public ReportTypeEnum Report { get; set; }
        public int Position { get; set; }
        public string Category { get; set; }
        public int CategoryPosition { get; set; }
        public int OtherCategory { get; set; }
        public int Version { get; set; }
        public int CurrentVersion { get; set; }
        public CustomReportStatus Status { get; set; }

        /// <summary>
        /// A null Category adds 0, so the hash then equals the hash of Id alone.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode() ^ (Category?.GetHashCode() ?? 0);

        public bool Inestable
        {
            get
            {
                // True on any difference, e.g. Version 3 with CurrentVersion 4.
                return !(Version == CurrentVersion);
            }
        }
    }
}
