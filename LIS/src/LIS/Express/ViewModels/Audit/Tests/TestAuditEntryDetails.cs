/*
 * Details of one test audit entry, adding the test's id, name and code to the AuditEntryDetails
 * base fields.
 */
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.Tests
{
    public class TestAuditEntryDetails : AuditEntryDetails
    {
        public TestAuditEntryDetails()
        {}

        public int TestId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
	}
}
