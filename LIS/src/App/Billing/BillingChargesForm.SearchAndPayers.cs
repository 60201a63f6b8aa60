/*
 * Reloads the billing charge form's lookups, finishing the payer list before bill types, travel
 * fees, clients, patients, additional fees and test fees load in turn.
 */
namespace App.Billing
{
    using System.Threading.Tasks;
    using MIVITIX.Core.DataTransferObjects.Billing;

    internal partial class BillingChargesForm : ScannerForm
    {
        /// <summary>
        /// Refreshes the form and loads its lookups.
        /// </summary>
        internal async Task ChargeSearching()
        {
            // The other lookups start only after this await completes.
            await this.LoadPayersAsync();

            this.LoadBillTypes();
            this.LoadTravelFees();
            this.LoadClients();
            this.LoadPatients();
            this.LoadAdditionalFees();
            this.LoadTestFees();
        }

        /// <summary>
        /// Load all payers.
        /// </summary>
        private async Task LoadPayersAsync()
        {
            // The first call stores DelegateCache.Instance.OrderPayers in PayerConfigurer, and
            // later calls reuse that cached delegate.
            this.payerLoader.SetFormType(typeof(PayerEditorBinder))
                .BindList<PayerDTO>(DelegateCache.PayerConfigurer ?? (DelegateCache.PayerConfigurer = DelegateCache.Instance.OrderPayers));
            this.payerLoader.Delete();
            await this.payerLoader.LoadAsync();
        }
    }
}
