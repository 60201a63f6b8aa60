/*
 * Describes a stored report definition: name, template type, category, file name, version, fax
 * switch, status and sort order. The report file itself sits in a separate CustomReportBinary row
 * reached through a navigation, and per-user settings and documents hang off it as collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Settings.Reports;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Reports
{
    public class CustomReport : LISEntity
    {
        [MaxLength(100)]
        public string Name { get; set; }
        public ReportTypeEnum ReportTemplate { get; set; }
        public bool IncludeReporRules { get; set; }
        public string Comment { get; set; }
        public int Sort { get; set; }

        [MaxLength(300)]
        public string Category { get; set; }

        [MaxLength(500)]
        public string FileName { get; set; }
        public int Version { get; set; }
        public bool FaxVersion { get; set; }
        public CustomReportStatus Status { get; set; }
        public virtual CustomReportBinary CustomReportBinary { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        /// <summary>
        /// UserId is nullable, so a report need not belong to an employee; User is its navigation.
        /// </summary>
        public int? UserId { get; set; }
        public virtual Employee User { get; set; }
        public virtual ICollection<CustomReportUserSetting> CustomReportUserSettings { get; set; }
    }
}
