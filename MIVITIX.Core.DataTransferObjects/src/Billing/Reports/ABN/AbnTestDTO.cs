/*
 * Carries one test's ID, name, reason and decimal price for the grouped ABN rows.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN
{
    public class AbnTestDTO : LISDTO
    {
        public int TestId { get; set; }

        public string TestName { get; set; }

        public string Reason { get; set; }

        public decimal Price { get; set; }
    }
}
