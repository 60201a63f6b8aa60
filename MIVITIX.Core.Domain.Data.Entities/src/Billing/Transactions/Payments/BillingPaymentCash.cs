namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    /*
    * BillingPaymentCash
    */
    public class BillingPaymentCash : BillingPaymentMethod
    {    
    }
}
