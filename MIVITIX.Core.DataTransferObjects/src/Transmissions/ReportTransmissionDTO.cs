/*
 * Request for a report transmission: the ids to report, the order-test results, report type and
 * format, an optional custom report id, and an attention-to line with comment.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Transmissions
{
    public class ReportTransmissionDTO : LISDTO
    {
        public IEnumerable<int> Ids { get; set; }
        public IEnumerable<M2MOrderTest> Results { get; set; }
        public ReportTypeEnum ReportType { get; set; }
        public int? CustomReportId { get; set; }
        public string AttentionTo { get; set; }
        public string AttentionToComment { get; set; }
        public ReportFormat ReportFormat { get; set; }
    }
}
