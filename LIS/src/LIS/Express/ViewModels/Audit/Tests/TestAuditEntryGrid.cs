/*
 * Grid row for one test audit entry, adding test fields and a composite Entry text.
 */
using MIVITIX.Core.DataTransferObjects.Audit;

namespace LIS.Express.ViewModels.Audit.Tests
{
    public class TestAuditEntryGrid : AuditEntryGrid
    {
        public TestAuditEntryGrid()
        {}

        public int TestId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// TestAuditEntryGridProfile builds this from the entry time in hours, the user name and
        /// the test id.
        /// </summary>
        public string Entry { get; set; }
    }
}
