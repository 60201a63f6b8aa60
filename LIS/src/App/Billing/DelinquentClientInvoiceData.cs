/*
 * Holds a settable list of integer invoice identifiers for the delinquent-client case. The
 * property passes the backing field straight through, so the list stays null until it is assigned.
 */
namespace App.Billing
{
    internal class DelinquentClientInvoiceData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> invoiceWithDelinquentClientIds;

        public System.Collections.Generic.List<int> InvoiceWithDelinquentClientIds
        {
            get
            {
                return invoiceWithDelinquentClientIds;
            }
            set
            {
                invoiceWithDelinquentClientIds = value;
            }
        }
    }
}
