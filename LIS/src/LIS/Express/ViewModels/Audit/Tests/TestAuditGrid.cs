/*
 * Grid row with an audited test's name and code, mapped by TestAuditGridProfile.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.Tests
{
    public class TestAuditGrid : LISDTO
	{
        public TestAuditGrid() { }

        public string Name { get; set; }
        public string Code { get; set; }
    }
}
