using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// An order as the result audit lists it.
    /// </summary>
    public class ResultOrderAuditDTO : OrderAuditDTO
    {
        // The order's tests, read by the audit screens' filters (test type / result type).
        public IEnumerable<ResultOrderAuditTestDTO> Tests { get; set; }
    }

    public class ResultOrderAuditTestDTO
    {
        public TestType TestType { get; set; }
        public ResultType ResultType { get; set; }
    }
}
