/*
 * Plain carrier of an ID, a billing order value, a payer's ID, code and name, and an insurance ID.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Orders
{
    public class OrderBillingInformationDTO
    {
        public int Id { get; set; }

        public int BillingOrder { get; set; }

        public int PayerId { get; set; }

        public string PayerCode { get; set; }

        public string PayerName { get; set; }

        public string InsuranceId { get; set; }

    }
}
