/*
 * Holds a settable list of integer invoice identifiers for the delinquent-patient case. The
 * property passes the backing field straight through, so the list stays null until it is assigned.
 */
namespace App.Billing
{
    internal class DelinquentPatientInvoiceData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> invoiceWithDelinquentPatientIds;

        public System.Collections.Generic.List<int> InvoiceWithDelinquentPatientIds
        {
            get
            {
                return invoiceWithDelinquentPatientIds;
            }
            set
            {
                invoiceWithDelinquentPatientIds = value;
            }
        }
    }
}
