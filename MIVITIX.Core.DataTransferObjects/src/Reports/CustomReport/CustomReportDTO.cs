/*
 * Describes a custom report: its name, template type, stored binary file, category placement and
 * fax option. ToString returns the name.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.CustomReport
{
    public class CustomReportDTO : LISDTO
    {
        public string Name { get; set; }
        public ReportTypeEnum ReportTemplate { get; set; }
        public bool IncludeReporRules { get; set; }
        public virtual CustomReportBinaryDTO ReportBinary { get; set; }
        public string Comment { get; set; }
        public int Position { get; set; }
        public string Category { get; set; }
        public int CategoryPosition { get; set; }
        public string ActiveFormatted { get; set; }
        public bool IsFaxVersion { get; set; }

        /// <summary>
        /// Returns Name, so a list bound to these objects shows the report name; a null Name
        /// returns null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
