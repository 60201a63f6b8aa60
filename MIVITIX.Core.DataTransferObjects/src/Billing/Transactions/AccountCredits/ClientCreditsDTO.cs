/*
 * Carries a client's name, address parts and a credit amount for account-credit listings.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountCredits
{
    public class ClientCreditsDTO : LISDTO
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public decimal Amount { get; set; }
    }
}
