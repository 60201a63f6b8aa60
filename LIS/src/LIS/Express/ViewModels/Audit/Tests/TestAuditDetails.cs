/*
 * Name and code of an audited test, mapped from TestAuditDTO by TestAuditDetailsProfile.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.Tests
{
    public class TestAuditDetails : LISDTO
    {
        public TestAuditDetails() { }

        public string Name { get; set; }
        public string Code { get; set; }
    }
}
