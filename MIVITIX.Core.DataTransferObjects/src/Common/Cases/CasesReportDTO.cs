/*
 * A flat case row for reports. Names are pre-resolved to strings, and read-only properties turn
 * the stored timestamps into local, formatted text.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Cases {
    public class CasesReportDTO : LISDTO {

        public string Code { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public CaseStatus Status { get; set; }
        public CasePriority Priority { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime UpdatedDate { get; set; }
        public int? CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public string Client { get; set; }
        public string Assignee { get; set; }
        /// <summary>
        /// Formats as month/day/year with a 12-hour clock and an AM/PM designator. Because ToString
        /// uses the current culture, the designator text and separators follow the thread's
        /// culture.
        /// </summary>
        public string CreationDateformatted => this.CreationDate.ToLocalTime().ToString("MM/dd/yyyy hh:mm tt");
        public string UpdatedDateformatted => this.UpdatedDate.ToLocalTime().ToString("MM/dd/yyyy hh:mm tt");

    }
}
